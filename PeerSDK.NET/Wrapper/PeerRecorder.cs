/*
 * Reports whether recording is active by asking the native recorder on every read. The stored
 * pointer is used as given and is not freed here.
 */
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public sealed unsafe class PeerRecorder
    {
        PeerSDK.PeerRecorder* m_recorder;

        internal PeerRecorder(PeerSDK.PeerRecorder* recorder)
        {
            m_recorder = recorder;
        }

        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.Recorder_IsRecording(m_recorder);
            }
        }
    }
}
