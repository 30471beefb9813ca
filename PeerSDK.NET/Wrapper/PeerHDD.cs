/*
 * Records a disk's total and free sizes from native once, at construction. Later reads return that
 * snapshot and are not refreshed.
 */
namespace PeerSDK.Wrapper
{
    public sealed class PeerHDD
    {
	long m_capacity;

	long m_available;

	internal unsafe PeerHDD(PeerSDK.PeerHDD* hdd)
	{
		m_capacity = NativeMethods.PeerHDD_TotalSize(hdd);
		m_available = NativeMethods.PeerHDD_FreeSize(hdd);
	}

	public long Capacity
	{
		get
		{
			return m_capacity;
		}
	}

	public long Available
	{
		get
		{
			return m_available;
		}
	}
    }
}
