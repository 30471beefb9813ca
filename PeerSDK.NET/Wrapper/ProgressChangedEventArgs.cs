/*
 * Captures a progress value from native once, at construction. PeerStream raises it through
 * BackupProgressChanged, and Percentage returns it unchanged.
 */
using System;

namespace PeerSDK.Wrapper
{
    public class ProgressChangedEventArgs : EventArgs
    {
        int m_percentage;
   
        internal unsafe ProgressChangedEventArgs(PeerSDK.ProgressChangedEventArgs* e)
        {
            m_percentage = NativeMethods.ProgressArgs_Progress(e);
        }

        public int Percentage
        {
            get
            {
                return m_percentage;
            }
        }
    }
}
