/*
 * Copies one video frame out of a native event-args object at construction: type, channel, payload
 * bytes, timestamp, wall time, width and height. All are then served from managed fields with no
 * further native access.
 */
using System;

namespace PeerSDK.Wrapper
{
    using DateTime = System.DateTime;

    public class VideoArrivedEventArgs : EventArgs
    {
        VideoType m_type;
        int m_channel;
        /// <summary>
        /// A managed copy, so handlers can keep or change it without touching native memory.
        /// </summary>
        byte[] m_buffer;
        long m_pts;
        /// <summary>
        /// The namespace alias makes this System.DateTime rather than PeerSDK.DateTime.
        /// </summary>
        DateTime m_time;
        int m_width;
        int m_height;

        internal unsafe VideoArrivedEventArgs(PeerSDK.VideoArrivedEventArgs* e)
        {
            PeerSDK.DateTime time;
            m_type = NativeMethods.VideoArgs_Type(e);
            m_channel = NativeMethods.VideoArgs_Channel(e);
            // ToArray copies the native payload, so Buffer outlives the native frame. A zero
            // length gives an empty array.
            m_buffer = new ReadOnlySpan<byte>(NativeMethods.VideoArgs_Data(e), NativeMethods.VideoArgs_Length(e)).ToArray();
            m_pts = NativeMethods.VideoArgs_Timestamp(e);
            m_time = NativeMethods.ToDateTime(NativeMethods.VideoArgs_Time(e, &time));
            // Destroyed only after ToDateTime has read it.
            NativeMethods.DateTime_Destroy(&time);
            m_width = NativeMethods.VideoArgs_Width(e);
            m_height = NativeMethods.VideoArgs_Height(e);
        }

        public VideoType Type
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

        public int Width
        {
            get
            {
                return m_width;
            }
        }

        public int Height
        {
            get
            {
                return m_height;
            }
        }
    }
}
