/*
 * Reads a relay's pole setting from native on every access, through a pointer this class does not
 * free.
 */
namespace PeerSDK.Wrapper
{
    public sealed unsafe class PeerRelay
    {
        PeerSDK.PeerRelay* m_relay;

	    internal PeerRelay(PeerSDK.PeerRelay* relay)
		{
			m_relay = relay;
		}

        public RelayPole Pole
        {
            get
            {
                return NativeMethods.PeerRelay_Pole(m_relay);
            }
        }
    }
}
