/*
 * Turns a native error notification into a PeerException built from the native result.
 */
using System;

namespace PeerSDK.Wrapper
{
    public class ErrorOccurredEventArgs : EventArgs
    {
        PeerException m_error;

        internal unsafe ErrorOccurredEventArgs(PeerSDK.ErrorOccurredEventArgs* e)
        {
            PeerSDK.PeerResult result;
            m_error = new PeerException(NativeMethods.ErrorArgs_Result(e, &result));
            // The result is destroyed only after PeerException has copied its message, so the
            // exception holds no native memory.
            NativeMethods.PeerResult_Destroy(&result);
        }

        public PeerException Error
        {
            get
            {
                return m_error;
            }
        }
    }
}
