using System;

namespace PeerSDK.Wrapper
{
    public class VideoArrivedEventArgs : EventArgs
    {
        VideoType m_type;
        int m_channel;
        byte[] m_buffer;
        long m_pts;
        DateTime m_time;
        int m_width;
        int m_height;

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
