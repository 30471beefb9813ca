using System;

namespace PeerSDK.Wrapper
{
    public sealed class PeerException : Exception
    {
        string m_message;

        public override string Message
        {
            get
            {
                return m_message;
            }
        }
    }
}
