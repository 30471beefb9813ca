/*
 * Copies one audio packet out of a native event-args object when it is constructed. Every property
 * afterwards returns a stored managed value, and nothing reads native memory once the constructor
 * has returned.
 */
using System;

namespace PeerSDK.Wrapper
{
    using DateTime = System.DateTime;

    public class AudioArrivedEventArgs : EventArgs
    {
        AudioType m_type;
        int m_channel;
        byte[] m_buffer;
        long m_pts;
        /// <summary>
        /// The alias declared inside the namespace makes this System.DateTime. Without it, the name
        /// would resolve to PeerSDK.DateTime from the enclosing namespace.
        /// </summary>
        DateTime m_time;

        internal unsafe AudioArrivedEventArgs(PeerSDK.AudioArrivedEventArgs* e)
        {
            PeerSDK.DateTime time;
            m_type = NativeMethods.AudioArgs_Type(e);
            m_channel = NativeMethods.AudioArgs_Channel(e);
            // ToArray copies the native bytes, so Buffer stays usable after the native packet is
            // released. A length of zero gives an empty array.
            m_buffer = new ReadOnlySpan<byte>(NativeMethods.AudioArgs_Data(e), NativeMethods.AudioArgs_Length(e)).ToArray();
            m_pts = NativeMethods.AudioArgs_Timestamp(e);
            // The native time is filled into a stack value and converted first. It is destroyed
            // only afterwards, because the conversion reads it.
            m_time = NativeMethods.ToDateTime(NativeMethods.AudioArgs_Time(e, &time));
            NativeMethods.DateTime_Destroy(&time);
        }

        public AudioType Type
        {
            get
            {
                return m_type;
            }
        }

        public int Channel
        {
            get
            {
                return m_channel;
            }
        }

        public byte[] Buffer
        {
            get
            {
                return m_buffer;
            }
        }

        public long PTS
        {
            get
            {
                return m_pts;
            }
        }

        public DateTime Time
        {
            get
            {
                return m_time;
            }
        }
    }
}
