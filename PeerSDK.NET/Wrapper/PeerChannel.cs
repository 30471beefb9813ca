/*
 * Represents one channel, holding the native channel pointer together with video and audio
 * wrappers created once in the constructor. Index is queried from native on each read. Video and
 * Audio return the same cached wrapper objects every time.
 */
using System;

namespace PeerSDK.Wrapper
{
    public sealed unsafe class PeerChannel
    {
	    PeerSDK.PeerChannel* m_channel;

            PeerVideo m_video;

            PeerAudio m_audio;

        internal PeerChannel(PeerSDK.PeerChannel* channel)
        {
            m_channel = channel;
            m_video = new PeerVideo(NativeMethods.PeerChannel_Video(channel));
            m_audio = new PeerAudio(NativeMethods.PeerChannel_Audio(m_channel));
        }

        public int Index
        {
            get
            {
                return NativeMethods.PeerChannel_Id(m_channel);
            }
        }

        public PeerVideo Video
        {
            get
            {
                return m_video;
            }
        }

        public PeerAudio Audio
        {
            get
            {
                return m_audio;
            }
        }
    }
}
