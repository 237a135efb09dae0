/*
 * Extends the connection property list with one write-only property,
 * CONNECTIONCABLING_SINGLELINE_CREATED, forwarding both its whole-value and indexed forms to the
 * inherited setProp. Dispose follows the same order as its base: its own release step first, then
 * base.Dispose in every case.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Topology
{
	public class RoutedConnectionPropertyList : ConnectionPropertyList
	{
		public RoutedConnectionPropertyList(StorableObject obj) : base(obj)
		{
		}

		public RoutedConnectionPropertyList()
		{
		}

		/// <summary>
		/// Here the indexer writes one entry of CONNECTIONCABLING_SINGLELINE_CREATED, so list[i] =
		/// v targets that property at index i.
		/// </summary>
		public PropertyValue this[int index]
		{
			set
			{
				base.setProp(AnyPropertyId.CONNECTIONCABLING_SINGLELINE_CREATED, index, value);
			}
		}

		public PropertyValue CONNECTIONCABLING_SINGLELINE_CREATED
		{
			set
			{
				base.setProp(AnyPropertyId.CONNECTIONCABLING_SINGLELINE_CREATED, value);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseManaged();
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
					this.ReleaseUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}
	}
}
