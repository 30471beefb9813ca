/*
 * Converts the native active and deactive channel index lists of a video loss change into arrays
 * of the peer's existing PeerChannel objects.
 */
using System;

namespace PeerSDK.Wrapper
{
    public class VideoLossChangedEventArgs : EventArgs
    {
        PeerChannel[] m_active;
        PeerChannel[] m_deactive;
   
        internal unsafe VideoLossChangedEventArgs(Peer peer, PeerSDK.VideoLossChangedEventArgs* e)
        {
            // The count sets the array size, and each element maps a native index to
            // peer.Channels. For example, an active list holding 1 gives a one-element array with
            // peer.Channels[1]; an empty list gives an empty array.
            m_active = new PeerChannel[NativeMethods.IndexList_Count(NativeMethods.VideoLossChangedEventArgs_Active(e))];
            for (int i = 0; i < m_active.Length; ++i)
            {
                m_active[i] = peer.Channels[NativeMethods.IndexList_Element(NativeMethods.VideoLossChangedEventArgs_Active(e), i)];
            }
            // The same mapping, applied to the deactive list, which is fetched again from e on
            // every iteration.
            m_deactive = new PeerChannel[NativeMethods.IndexList_Count(NativeMethods.VideoLossChangedEventArgs_Deactive(e))];
            for (int i = 0; i < m_deactive.Length; ++i)
            {
                m_deactive[i] = peer.Channels[NativeMethods.IndexList_Element(NativeMethods.VideoLossChangedEventArgs_Deactive(e), i)];
            }
        }

        public PeerChannel[] Active
        {
            get
            {
                return m_active;
            }
        }

        public PeerChannel[] Deactive
        {
            get
            {
                return m_deactive;
            }
        }
    }
}
