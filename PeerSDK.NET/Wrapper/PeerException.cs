/*
 * An exception whose message is read once from a native result and kept as a managed string.
 */
using System;

namespace PeerSDK.Wrapper
{
    public sealed class PeerException : Exception
    {
        string m_message;

        internal unsafe PeerException(PeerSDK.PeerResult* result)
        {
            PeerSDK.String message;
            // The characters are copied into the managed string before the native string is
            // destroyed on the next line.
            m_message = new string(NativeMethods.String_Chars(NativeMethods.PeerResult_Message(result, &message)));
            NativeMethods.String_Destroy(&message);
        }

        public override string Message
        {
            get
            {
                return m_message;
            }
        }
    }
}
