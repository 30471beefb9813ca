/*
 * Wraps a channel's native video object. The PTZ wrapper is built once from the pointer
 * PeerVideo_PTZ returns and is handed out on every PTZ read. Loss, motion, format and picture
 * settings are fetched from native on each access. The video pointer is stored as given and is not
 * freed here.
 */
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public sealed unsafe class PeerVideo
    {
        PeerSDK.PeerVideo* m_video;

        /// <summary>
        /// Created in the constructor, so PTZ returns the same instance for the life of this
        /// object.
        /// </summary>
        PeerPTZ m_ptz;

        internal PeerVideo(PeerSDK.PeerVideo* video)
        {
            m_video = video;
            m_ptz = new PeerPTZ(NativeMethods.PeerVideo_PTZ(video));
        }

        public PeerPTZ PTZ
        {
            get
            {
                return m_ptz;
            }
        }

        /// <summary>
        /// This is live state, so two reads can differ. VideoLossChangedEventArgs instead lists the
        /// channels captured at one event.
        /// </summary>
        public bool IsLoss
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerVideo_IsLost(m_video);
            }
        }

        public bool IsMotion
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerVideo_HasMotion(m_video);
            }
        }

        public VideoFormat Format
        {
            get
            {
                return NativeMethods.PeerVideo_Format(m_video);
            }
        }

        /// <summary>
        /// Each picture setting is returned as the native double, with no scaling or range check on
        /// the managed side.
        /// </summary>
        public double Sharpness
        {
            get
            {
                return NativeMethods.PeerVideo_Sharpness(m_video);
            }
        }

        public double Brightness
        {
            get
            {
                return NativeMethods.PeerVideo_Brightness(m_video);
            }
        }

        public double Contrast
        {
            get
            {
                return NativeMethods.PeerVideo_Contrast(m_video);
            }
        }

        public double Saturation
        {
            get
            {
                return NativeMethods.PeerVideo_Saturation(m_video);
            }
        }

        public double Hue
        {
            get
            {
                return NativeMethods.PeerVideo_Hue(m_video);
            }
        }
    }
}
