/*
 * Cable property list that can own a native interface object in m_pCblInterface. When the list is
 * disposed, by either the managed or the finalizer path, it hands that object back to
 * MemoryManagement. It also carries a range test on property descriptors.
 */
using Quadato.DorvaLix.DataModel.Internal;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.EObjects
{
	public class CablePropertyListComplete : CablePropertyList
	{
		public CablePropertyListComplete(StorableObject obj) : base(obj)
		{
		}

		public CablePropertyListComplete()
		{
		}

		private Internal.fy m_pCblInterface;

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					disposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					disposeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void disposeManaged()
		{
			// Reusing the unmanaged cleanup makes an explicit Dispose release the interface object
			// exactly as finalization does.
			disposeUnmanaged();
		}

		private void disposeUnmanaged()
		{
			Internal.fy cblInterface = m_pCblInterface;
			if (cblInterface != null)
			{
				MemoryManagement.Instance.removeObject(cblInterface);
				// Clearing the field after removal makes a second disposal a no-op.
				m_pCblInterface = null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool isSpecialProp(EPropDescr* propDescr)
		{
			// Subtracting 35100 and comparing as unsigned checks 35100 to 35108 in one test. For
			// 35104 the difference is 4, which passes; 35099 wraps to 4294967295, which fails.
			return (uint)(Module1.rup(propDescr) - 35100) <= 8u;
		}
	}
}
