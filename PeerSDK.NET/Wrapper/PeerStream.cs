/*
 * Bridges a native stream to .NET events. The constructor allocates a native delegate block, ties
 * it to this object with CreateStreamRoot, and subscribes five native callbacks: error, video,
 * audio, progress and completion, each given that block as its context. Subscribers attach through
 * the event accessors. The internal Raise_ methods hand an args object to whichever handlers are
 * attached at that moment. Start begins playback, the properties read or change stream state in
 * native, and Dispose closes the stream before freeing the delegate block.
 */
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

	    /// <summary>
	    /// Native block allocated in the constructor. Its address is the context for all five
	    /// subscriptions, and FinalizeNative frees it with DestroyPeerStreamDelegate.
	    /// </summary>
	    PeerStream_Delegate* m_delegate;

        /// <summary>
        /// Backing delegate for ErrorOccurred. It is null while nobody is subscribed, which the
        /// matching Raise_ method checks before calling it.
        /// </summary>
        ErrorOccurredHandler OnErrorOccurred;

        VideoArrivedHandler OnVideoArrived;

        AudioArrivedHandler OnAudioArrived;

        ProgressChangedHandler OnBackupProgressChanged;

        CompletedHandler OnCompleted;

        internal PeerStream(PeerSDK.Peer* peer, PeerSDK.PeerStream* stream)
        {
            m_peer = peer;
            m_stream = stream;
            // The block is sized for PeerStream_Delegate and then cast to StreamRoot* for
            // CreateStreamRoot, so both views share the same address.
            m_delegate = (PeerStream_Delegate*)NativeMethods.New((uint)sizeof(PeerStream_Delegate));
            NativeMethods.CreateStreamRoot((StreamRoot*)m_delegate, this);
            // All five subscriptions use m_delegate as context. They come after CreateStreamRoot,
            // so the block is already set up when the first callback is registered.
            NativeMethods.Event_Subscribe(NativeMethods.Stream_ErrorOccurred(stream), (delegate* unmanaged<void*, PeerSDK.ErrorOccurredEventArgs*, void>)&NativeMethods.OnStreamErrorOccurred, m_delegate);
            NativeMethods.Event_Subscribe(NativeMethods.Stream_VideoArrived(stream), (delegate* unmanaged<void*, PeerSDK.VideoArrivedEventArgs*, void>)&NativeMethods.OnStreamVideoArrived, m_delegate);
            NativeMethods.Event_Subscribe(NativeMethods.Stream_AudioArrived(stream), (delegate* unmanaged<void*, PeerSDK.AudioArrivedEventArgs*, void>)&NativeMethods.OnStreamAudioArrived, m_delegate);
            NativeMethods.Event_Subscribe(NativeMethods.Stream_ProgressChanged(stream), (delegate* unmanaged<void*, PeerSDK.ProgressChangedEventArgs*, void>)&NativeMethods.OnStreamProgressChanged, m_delegate);
            NativeMethods.Event_Subscribe(NativeMethods.Stream_Completed(stream), (delegate* unmanaged<void*, PeerSDK.CompletedEventArgs*, void>)&NativeMethods.OnStreamCompleted, m_delegate);
        }
    
        void DisposeManaged()
        {
            FinalizeNative();
        }

        // Closing the native stream stops its thread before the delegate that its events call is freed.
        void FinalizeNative()
        {
            PeerSDK.PeerStream* stream = m_stream;
            if (stream != null)
            {
                PeerSDK.PeerResult result;
                // A failed close is not thrown; its result is only destroyed, so Dispose completes
                // whatever the outcome.
                NativeMethods.PeerResult_Destroy(NativeMethods.Stream_Close(stream, &result));
                NativeMethods.delete(stream);
            }
            // Nulling each field right after its release makes a repeated Dispose skip both steps.
            m_stream = null;
            PeerStream_Delegate* _delegate = m_delegate;
            if (_delegate != null)
            {
                NativeMethods.DestroyPeerStreamDelegate(_delegate, 1);
            }
            m_delegate = null;
        }

        public void Start()
        {
            PeerSDK.PeerResult result;
            // The outcome of Stream_Play is written into the stack result, and that result is
            // passed to ThrowIfFailed.
            NativeMethods.ThrowIfFailed(NativeMethods.Stream_Play(m_stream, &result));
        }
    
        public int Available
        {
            get
            {
                return NativeMethods.PeerStream_Available(m_stream);
            }
        }

        /// <summary>
        /// A channel mask read from and written to native. The setter passes the value through
        /// unchecked and hands the native result to ThrowIfFailed.
        /// </summary>
        public int Active
        {
	        get
            {
                return NativeMethods.Stream_ChannelMask(m_stream);
            }
            set
            {
                PeerSDK.PeerResult result;
                NativeMethods.ThrowIfFailed(NativeMethods.Stream_SetChannelMask(m_stream, &result, value));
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
                return NativeMethods.Stream_Speed(m_stream);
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
            // Synchronized locks on this instance, so concurrent adds and removes on these events
            // cannot lose a delegate during the combine step.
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
			// Copying the field to a local first keeps the null check and the call on the same
			// delegate, even if another thread unsubscribes in between.
			ErrorOccurredHandler handler = OnErrorOccurred;
			if (handler != null)
			{
				// Handlers run synchronously on the thread that called Raise_ and receive this
				// stream as the sender.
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
		protected void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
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
