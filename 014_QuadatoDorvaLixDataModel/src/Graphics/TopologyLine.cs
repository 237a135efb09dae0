/*
 * Specializes Line as a topology line. The handle constructor takes a cabling-line handle and
 * casts it to a line handle for the base, and the public constructor chains to Line's
 * parameterless one. Module1 helpers bind the handle, give the type id and create the storable
 * object, and Properties caches a TopologyLinePropertyList after first use.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class TopologyLine : Line
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 209
		}

		public TopologyLinePropertyList Properties => (TopologyLinePropertyList)(properties ?? createPropertyList());

		private protected unsafe TopologyLine(DMACCablingLineHandle* handle)
			: base((DmgLineHandle*)handle)
		{
		}

		public TopologyLine()
			: base()
		{
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			useHandle(Module1.rcn(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.ulu();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// When finalizing, only the unmanaged release runs before Line's Dispose(false); the
			// base call is in finally either way.
			if (!disposing)
			{
				try
				{
					ReleaseUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
			else
			{
				try
				{
					ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			Module1.wiu(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			return properties = new TopologyLinePropertyList(this);
		}
	}
}
