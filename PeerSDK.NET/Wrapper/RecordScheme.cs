/*
 * Owns a native record scheme and an array of ChannelScheme wrappers exposed as Channels. Dispose
 * destroys and frees the native scheme. Each ChannelScheme in the array holds its own native copy,
 * released by that object's own Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public unsafe class RecordScheme : IDisposable
    {
        PeerSDK.RecordScheme* m_scheme;

        ChannelScheme[] m_channels;

        void DisposeManaged()
        {
            FinalizeNative();
        }
    
        void FinalizeNative()
        {
            PeerSDK.RecordScheme* scheme = m_scheme;
            if (scheme != null)
            {
                // Destroy comes before delete, so the contents are released before the block
                // itself is freed.
                NativeMethods.RecordScheme_Destroy(scheme);
                NativeMethods.delete(scheme);
            }
            // Nulling the field makes later Dispose calls skip the release.
            m_scheme = null;
        }
    
        public ChannelScheme[] Channels
        {
            get
            {
                return m_channels;
            }
        }

        /// <summary>
        /// The pointer is valid only until Dispose frees it.
        /// </summary>
        internal PeerSDK.RecordScheme* Native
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
