/*
 * Plug-strip property list that may hold a native interface object in m_pPSInterface. Disposal on
 * either path returns that object to MemoryManagement and clears the field, so repeated disposal
 * does nothing further.
 */
using Quadato.DorvaLix.DataModel.Internal;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.EObjects
{
	public class PlugStripPropertyListComplete : PlugStripPropertyList
	{
		public PlugStripPropertyListComplete(StorableObject obj) : base(obj)
		{
		}

		public PlugStripPropertyListComplete()
		{
		}

		private fx m_pPSInterface;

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
			// Calling the unmanaged cleanup here means explicit Dispose and finalization release
			// the interface object the same way.
			disposeUnmanaged();
		}

		private void disposeUnmanaged()
		{
			fx psInterface = m_pPSInterface;
			if (psInterface != null)
			{
				MemoryManagement.Instance.removeObject(psInterface);
				m_pPSInterface = null;
			}
		}
	}
}
