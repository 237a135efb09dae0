/*
 * Terminal-strip property list that may hold a native interface object in m_pTSInterface. Both
 * disposal paths return that object to MemoryManagement and then null the field, so a later call
 * finds nothing to remove.
 */
using Quadato.DorvaLix.DataModel.Internal;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.EObjects
{
	public class TerminalStripPropertyListComplete : TerminalStripPropertyList
	{
		public TerminalStripPropertyListComplete(StorableObject obj) : base(obj)
		{
		}

		public TerminalStripPropertyListComplete()
		{
		}

		private fx m_pTSInterface;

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
			// Delegates to the unmanaged cleanup so both disposal routes release m_pTSInterface
			// identically.
			disposeUnmanaged();
		}

		private void disposeUnmanaged()
		{
			fx tsInterface = m_pTSInterface;
			if (tsInterface != null)
			{
				MemoryManagement.Instance.removeObject(tsInterface);
				m_pTSInterface = null;
			}
		}
	}
}
