/*
 * Wraps one native sensor and answers its index, enabled state, polarity and triggered state by
 * calling native on each read. The pointer is stored as given and never freed here.
 * SensorTriggeredEventArgs looks instances up by index through peer.Sensors rather than creating
 * new ones.
 */
using System;
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public sealed unsafe class PeerSensor
    {
        PeerSDK.PeerSensor* m_sensor;

        internal PeerSensor(PeerSDK.PeerSensor* sensor)
        {
            m_sensor = sensor;
        }

                public int Index
                {
                    get
                    {
                        return NativeMethods.PeerSensor_Id(m_sensor);
                    }
                }

                public bool Enabled
                {
                    [return: MarshalAs(UnmanagedType.U1)]
                    get
                    {
                        return NativeMethods.PeerSensor_IsEnabled(m_sensor);
                    }
                }

                public Polarity SensorPolarity
                {
                    get
                    {
                        return NativeMethods.PeerSensor_Polarity(m_sensor);
                    }
                }

                /// <summary>
                /// This is a live value. It can differ from the Active and Deactive lists captured
                /// when a trigger event was built.
                /// </summary>
                public bool IsTriggered
                {
                    [return: MarshalAs(UnmanagedType.U1)]
                    get
                    {
                        return NativeMethods.PeerSensor_IsTriggered(m_sensor);
                    }
                }
    }
}
