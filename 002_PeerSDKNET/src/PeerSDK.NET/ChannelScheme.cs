using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public unsafe class ChannelScheme : IDisposable
    {
        PeerSDK.ChannelScheme* m_scheme;

		internal ChannelScheme(PeerSDK.ChannelScheme* scheme)
		{
			PeerSDK.ChannelScheme* copy = (PeerSDK.ChannelScheme*)NativeMethods.New(4);
			try
			{
				m_scheme = copy != null ? NativeMethods.ChannelScheme_Copy(copy, scheme) : null;
			}
			catch
			{
				NativeMethods.Delete(copy);
				throw;
			}
		}

        void DisposeCore()
        {
            __Dispose();
        }
    
        void __Dispose()
        {
            PeerSDK.ChannelScheme* scheme = m_scheme;
            if (scheme != null)
            {
                NativeMethods.ChannelScheme_Destroy(scheme);
                NativeMethods.Delete(scheme);
            }
            m_scheme = null;
        }
    
        public bool RegularRecordEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.ChannelScheme_IsRegularRecordEnabled(m_scheme);
            }
        }

        public int RegularFPS
        {
            get
            {
                return NativeMethods.ChannelScheme_RegularFPS(m_scheme);
            }
        }

        public double RegularQuality
        {
            get
            {
                return NativeMethods.ChannelScheme_RegularQuality(m_scheme);
            }
        }

        public bool RegularRecordAudio
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.ChannelScheme_RegularRecordAudio(m_scheme);
            }
        }

        public bool EventRecordEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.ChannelScheme_IsEventRecordEnabled(m_scheme);
            }
        }

        public int EventFPS
        {
            get
            {
                return NativeMethods.ChannelScheme_EventFPS(m_scheme);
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
                return NativeMethods.ChannelScheme_EventRecordAudio(m_scheme);
            }
        }

		internal PeerSDK.ChannelScheme* Native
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
