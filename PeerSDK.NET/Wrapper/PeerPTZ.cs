/*
 * Reports the capability flags and the enabled flag of a PTZ unit by calling native on every
 * property read. Values therefore reflect the native object at that moment rather than a snapshot.
 * PeerVideo builds this wrapper from the pointer PeerVideo_PTZ returns.
 */
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public sealed unsafe class PeerPTZ
    {
        /// <summary>
        /// Stored exactly as given. This class has no Dispose, so the pointer's lifetime is managed
        /// outside it.
        /// </summary>
        PeerSDK.PeerPTZ* m_ptz;

        internal PeerPTZ(PeerSDK.PeerPTZ* ptz)
        {
            m_ptz = ptz;
	    }

        public bool CanZoom
        {
            // MarshalAs(U1) declares the bool return as a one-byte value for interop marshalling
            // of this getter.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerPTZ_CanZoom(m_ptz);
            }
        }

        public bool CanFocus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerPTZ_CanFocus(m_ptz);
            }
        }

        public bool CanIris
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerPTZ_CanIris(m_ptz);
            }
        }

        public bool CanAutoFocus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerPTZ_CanAutoFocus(m_ptz);
            }
        }

        public bool CanAutoIris
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerPTZ_CanAutoIris(m_ptz);
            }
        }

        public bool CanPreset
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerPTZ_CanPreset(m_ptz);
            }
        }

        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.PeerPTZ_Enabled(m_ptz);
            }
        }
    }
}
