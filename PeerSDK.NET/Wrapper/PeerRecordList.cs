/*
 * Owns a native record list pointer handed in by the caller and frees it on Dispose. Unlike
 * ChannelScheme and Resolution, it takes the pointer directly instead of copying it. Release is a
 * single delete with no separate destroy call.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    public sealed unsafe partial class PeerRecordList : IDisposable
    {
        PeerSDK.PeerRecordList* m_recordList;

        internal PeerRecordList(PeerSDK.PeerRecordList* recordList)
        {
            m_recordList = recordList;
        }

        void DisposeManaged()
        {
            FinalizeNative();
        }

        void FinalizeNative()
        {
            PeerSDK.PeerRecordList* recordList = m_recordList;
            if (recordList != null)
            {
                NativeMethods.delete(recordList);
            }
            // Clearing the field lets repeated Dispose calls skip the delete.
            m_recordList = null;
        }

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				FinalizeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
    }
}
