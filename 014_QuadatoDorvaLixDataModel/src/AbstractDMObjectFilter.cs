/*
 * Base for the data-model object filters. It holds a native property-list pointer that derived
 * code reads through getEPropertyList. It uses the dispose pattern, so explicit disposal and
 * finalization both end in OnFinalize.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public abstract partial class AbstractDMObjectFilter : IDisposable
	{
		private unsafe EPropertyList* m_pPropList;

		private void OnDispose()
		{
			OnFinalize();
		}

		/// <summary>
		/// Constructor for a DM object filter
		/// </summary>
		public AbstractDMObjectFilter()
		{
		}

		internal unsafe EPropertyList* getEPropertyList()
		{
			return m_pPropList;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
