using System;

namespace PeerSDK.Wrapper
{
    public class ErrorOccurredEventArgs : EventArgs
    {
        PeerException m_error;

        public PeerException Error
        {
            get
            {
                return m_error;
            }
        }
    }
}
