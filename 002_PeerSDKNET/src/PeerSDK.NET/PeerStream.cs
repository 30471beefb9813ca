using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public sealed unsafe partial class PeerStream : IDisposable
    {
	    PeerSDK.Peer* m_peer;
    
        PeerSDK.PeerStream* m_stream;

	    PeerStream_Delegate* m_delegate;

        ErrorOccurredHandler OnErrorOccurred;

        VideoArrivedHandler OnVideoArrived;

        AudioArrivedHandler OnAudioArrived;

        ProgressChangedHandler OnBackupProgressChanged;

        CompletedHandler OnCompleted;
    
        void DisposeCore()
        {
            __Dispose();
        }
    
        public int Available
        {
            get
            {
                return NativeMethods.PeerStream_Available(m_stream);
            }
        }

        public int Active
        {
	        get
            {
                return NativeMethods.PeerStream_Active(m_stream);
            }
        }

        public bool CanSeek
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerStream_CanSeek(m_stream);
            }
        }

        public double Speed
        {
            get
            {
                return NativeMethods.PeerStream_Speed(m_stream);
            }
        }

	    public long DownloadLimit
        {
		    get
            {
                return NativeMethods.PeerStream_DownloadLimit(m_stream);
		    }
        }

	    public long DownloadRate
        {
		    get
            {
                return NativeMethods.PeerStream_DownloadRate(m_stream);
		    }
        }

        public event ErrorOccurredHandler ErrorOccurred
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnErrorOccurred += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnErrorOccurred -= value;
            }
        }

        public event VideoArrivedHandler VideoArrived
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnVideoArrived += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnVideoArrived -= value;
            }
        }

        public event AudioArrivedHandler AudioArrived
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnAudioArrived += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnAudioArrived -= value;
            }
        }

        public event ProgressChangedHandler BackupProgressChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnBackupProgressChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnBackupProgressChanged -= value;
            }
        }

        public event CompletedHandler Completed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnCompleted += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnCompleted -= value;
            }
        }

		internal void Raise_ErrorOccurred(ErrorOccurredEventArgs e)
		{
			ErrorOccurredHandler handler = OnErrorOccurred;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void Raise_VideoArrived(VideoArrivedEventArgs e)
		{
			VideoArrivedHandler handler = OnVideoArrived;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void Raise_AudioArrived(AudioArrivedEventArgs e)
		{
			AudioArrivedHandler handler = OnAudioArrived;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void Raise_BackupProgressChanged(ProgressChangedEventArgs e)
		{
			ProgressChangedHandler handler = OnBackupProgressChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

        internal void Raise_Completed(CompletedEventArgs e)
		{
			CompletedHandler handler = OnCompleted;
			if (handler != null)
			{
				handler(this, e);
			}
		}

        [HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] Boolean A_0)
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
