/*
 * Converts the native active and deactive index lists into arrays of the peer's existing
 * PeerSensor objects.
 */
using System;

namespace PeerSDK.Wrapper
{
    public class SensorTriggeredEventArgs : EventArgs
    {
        PeerSensor[] m_active;
        PeerSensor[] m_deactive;
   
        internal unsafe SensorTriggeredEventArgs(Peer peer, PeerSDK.SensorTriggeredEventArgs* e)
        {
            // The array is sized from the list's count and then filled by index. For example, an
            // active list of 0 and 3 gives a two-element array holding peer.Sensors[0] and
            // peer.Sensors[3]. An empty list gives an empty array, never null.
            m_active = new PeerSensor[NativeMethods.IndexList_Count(NativeMethods.SensorTriggeredEventArgs_Active(e))];
            for (int i = 0; i < m_active.Length; ++i)
            {
                m_active[i] = peer.Sensors[NativeMethods.IndexList_Element(NativeMethods.SensorTriggeredEventArgs_Active(e), i)];
            }
            // The same mapping, applied to the sensors in the deactive list.
            m_deactive = new PeerSensor[NativeMethods.IndexList_Count(NativeMethods.SensorTriggeredEventArgs_Deactive(e))];
            for (int i = 0; i < m_deactive.Length; ++i)
            {
                m_deactive[i] = peer.Sensors[NativeMethods.IndexList_Element(NativeMethods.SensorTriggeredEventArgs_Deactive(e), i)];
            }
        }

        public PeerSensor[] Active
        {
            get
            {
                return m_active;
            }
        }

        public PeerSensor[] Deactive
        {
            get
            {
                return m_deactive;
            }
        }
    }
}
