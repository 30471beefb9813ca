/*
 * Reports whether a channel's audio is present by querying the native audio object on every read.
 * The pointer is stored as given and is never freed here.
 */
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public sealed unsafe class PeerAudio
    {
	    PeerSDK.PeerAudio* m_audio;

	    internal PeerAudio(PeerSDK.PeerAudio* audio)
		{
			m_audio = audio;
		}

        public bool IsPresent
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerAudio_IsAvailable(m_audio);
            }
        }
    }
}
