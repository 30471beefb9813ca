/*
 * Holds a private native copy of a resolution and reads its width and height from that copy on
 * each access. The constructor allocates a block sized for PeerSDK.Resolution and copies the
 * source into it, freeing the block if the copy throws. Dispose destroys and then frees the copy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public unsafe class Resolution : IDisposable
    {
        PeerSDK.Resolution* m_resolution;

		internal Resolution(PeerSDK.Resolution* resolution)
		{
			PeerSDK.Resolution* copy = (PeerSDK.Resolution*)NativeMethods.New((uint)sizeof(PeerSDK.Resolution));
			try
			{
				// A null allocation leaves m_resolution null rather than throwing.
				m_resolution = copy != null ? NativeMethods.Resolution_Copy(copy, resolution) : null;
			}
			catch
			{
				NativeMethods.delete(copy);
				throw;
			}
		}

        void DisposeManaged()
        {
            FinalizeNative();
        }

        void FinalizeNative()
        {
            PeerSDK.Resolution* resolution = m_resolution;
            if (resolution != null)
            {
                // Destroy precedes delete, so the contents are released before the block they live
                // in.
                NativeMethods.Resolution_Destroy(resolution);
                NativeMethods.delete(resolution);
            }
            // Cleared so that a second Dispose skips the release.
            m_resolution = null;
        }

        public int Width
        {
            get
            {
                return NativeMethods.Resolution_Width(m_resolution);
            }
        }

        public int Height
        {
            get
            {
                return NativeMethods.Resolution_Height(m_resolution);
            }
        }

		/// <summary>
		/// Remains owned by this object and becomes null once Dispose runs.
		/// </summary>
		internal PeerSDK.Resolution* Native
		{
            get
            {
                return m_resolution;
            }
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				FinalizeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
    }
}
