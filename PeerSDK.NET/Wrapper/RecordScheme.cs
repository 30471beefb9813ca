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

        void DisposeCore()
        {
            __Dispose();
        }
    
        void __Dispose()
        {
            PeerSDK.RecordScheme* scheme = m_scheme;
            if (scheme != null)
            {
                NativeMethods.RecordScheme_Destroy(scheme);
                NativeMethods.delete(scheme);
            }
            m_scheme = null;
        }
    
        public ChannelScheme[] Channels
        {
            get
            {
                return m_channels;
            }
        }

        internal PeerSDK.RecordScheme* Native
        {
            get
            {
                return m_scheme;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                DisposeCore();
            }
            else
            {
                __Dispose();
            }
        }
    
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
