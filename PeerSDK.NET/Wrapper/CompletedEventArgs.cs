/*
 * Captures a completion notification as one flag, read from the native args when the object is
 * built.
 */
using System;
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public class CompletedEventArgs : EventArgs
    {
        bool m_isTerminated;
   
        internal unsafe CompletedEventArgs(PeerSDK.CompletedEventArgs* e)
        {
            // The value is inverted: native success gives IsTerminated false, and failure gives
            // true.
            m_isTerminated = !NativeMethods.CompletedArgs_Succeeded(e);
        }

        public bool IsTerminated
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_isTerminated;
            }
        }
    }
}
