/*
 * Wraps a native channel recording scheme in an object that owns a private native copy of it. The
 * constructor allocates a block the size of PeerSDK.ChannelScheme and copies the given scheme into
 * it, so the source pointer does not have to outlive this object. Each getter then reads a regular
 * or event recording setting from that copy on every call. Dispose destroys and frees the copy and
 * clears the pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public unsafe class ChannelScheme : IDisposable
    {
        /// <summary>
        /// Owned copy of the scheme. It is null if the allocation returned null, and null again
        /// after Dispose.
        /// </summary>
        PeerSDK.ChannelScheme* m_scheme;

		internal ChannelScheme(PeerSDK.ChannelScheme* scheme)
		{
			PeerSDK.ChannelScheme* copy = (PeerSDK.ChannelScheme*)NativeMethods.New((uint)sizeof(PeerSDK.ChannelScheme));
			try
			{
				// When New yields null, no copy is made and m_scheme stays null instead of an
				// exception being thrown.
				m_scheme = copy != null ? NativeMethods.ChannelScheme_Copy(copy, scheme) : null;
			}
			catch
			{
				// If the copy throws, the newly allocated block is freed before the exception is
				// rethrown, so it does not leak.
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
            PeerSDK.ChannelScheme* scheme = m_scheme;
            if (scheme != null)
            {
                // Destroy runs before delete, so the scheme's contents are released before its
                // block is freed.
                NativeMethods.ChannelScheme_Destroy(scheme);
                NativeMethods.delete(scheme);
            }
            // Clearing the field makes a second Dispose a no-op, because the null check then skips
            // the release.
            m_scheme = null;
        }
    
        public bool RegularRecordEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.ChannelScheme_IsNormalEnabled(m_scheme);
            }
        }

        public int RegularFPS
        {
            get
            {
                // The explicit int cast truncates any fractional native rate toward zero.
                return (int)NativeMethods.ChannelScheme_NormalFrameRate(m_scheme);
            }
        }

        public double RegularQuality
        {
            get
            {
                return NativeMethods.ChannelScheme_NormalQuality(m_scheme);
            }
        }

        public bool RegularRecordAudio
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.ChannelScheme_IsAudioEnabled(m_scheme);
            }
        }

        public bool EventRecordEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.ChannelScheme_IsEventEnabled(m_scheme);
            }
        }

        public int EventFPS
        {
            get
            {
                return (int)NativeMethods.ChannelScheme_EventFrameRate(m_scheme);
            }
        }

        public double EventQuality
        {
            get
            {
                return NativeMethods.ChannelScheme_EventQuality(m_scheme);
            }
        }

        public int EventPreAlarm
        {
            get
            {
                return NativeMethods.ChannelScheme_EventPreAlarm(m_scheme);
            }
        }

        public int EventPostAlarm
        {
            get
            {
                return NativeMethods.ChannelScheme_EventPostAlarm(m_scheme);
            }
        }

        public bool EventRecordAudio
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.ChannelScheme_IsEventAudioEnabled(m_scheme);
            }
        }

		/// <summary>
		/// The pointer stays owned by this object and is freed by its Dispose, so it is valid only
		/// until then.
		/// </summary>
		internal PeerSDK.ChannelScheme* Native
		{
            get
            {
                return m_scheme;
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
