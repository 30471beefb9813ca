/*
 * Converts the native active and deactive channel index lists of a motion change into arrays of
 * the peer's existing PeerChannel objects.
 */
using System;

namespace PeerSDK.Wrapper
{
    public class VideoMotionChangedEventArgs : EventArgs
    {
        PeerChannel[] m_active;
        PeerChannel[] m_deactive;
   
        internal unsafe VideoMotionChangedEventArgs(Peer peer, PeerSDK.VideoMotionChangedEventArgs* e)
        {
            // The array length comes from the list count, and each slot holds peer.Channels at the
            // native index. For example, a list of 0 and 2 gives peer.Channels[0] and
            // peer.Channels[2]; an empty list gives an empty array.
            m_active = new PeerChannel[NativeMethods.IndexList_Count(NativeMethods.VideoMotionChangedEventArgs_Active(e))];
            for (int i = 0; i < m_active.Length; ++i)
            {
                m_active[i] = peer.Channels[NativeMethods.IndexList_Element(NativeMethods.VideoMotionChangedEventArgs_Active(e), i)];
            }
            // The same mapping, applied to the deactive list, which is fetched again from e on
            // every iteration.
            m_deactive = new PeerChannel[NativeMethods.IndexList_Count(NativeMethods.VideoMotionChangedEventArgs_Deactive(e))];
            for (int i = 0; i < m_deactive.Length; ++i)
            {
                m_deactive[i] = peer.Channels[NativeMethods.IndexList_Element(NativeMethods.VideoMotionChangedEventArgs_Deactive(e), i)];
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
