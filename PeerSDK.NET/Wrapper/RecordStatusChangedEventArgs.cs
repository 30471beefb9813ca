/*
 * Identifies the channel whose record status changed by looking it up in peer.Channels with the
 * native index. Handlers therefore get the same PeerChannel instance the peer holds; for example,
 * native index 2 yields peer.Channels[2].
 */
using System;

namespace PeerSDK.Wrapper
{
    public class RecordStatusChangedEventArgs : EventArgs
    {
        PeerChannel m_channel;
   
        internal unsafe RecordStatusChangedEventArgs(Peer peer, PeerSDK.RecordStatusChangedEventArgs* e)
        {
            m_channel = peer.Channels[NativeMethods.RecordStatusChangedEventArgs_Channel(e)];
        }

        public PeerChannel Channel
        {
            get
            {
                return m_channel;
            }
        }
    }
}
