/*
 * Reports whether the native scheduler is enabled, querying it on every read. The pointer is
 * stored as given and is never released here.
 */
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public sealed unsafe class PeerScheduler
    {
        PeerSDK.PeerScheduler* m_scheduler;

	internal PeerScheduler(PeerSDK.PeerScheduler* scheduler)
		{
			m_scheduler = scheduler;
		}

        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.Scheduler_IsEnabled(m_scheduler);
            }
        }

    }
}
