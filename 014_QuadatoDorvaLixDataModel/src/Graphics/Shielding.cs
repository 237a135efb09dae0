/*
 * Wraps a native shielding object as a GraphicalPlacement. The handle constructor casts its
 * shielding handle to a visible-instance handle for the base, and the public one passes null.
 * setHandle, getStaticTypeId and createStorableObject bind the wrapper to its native type through
 * Module1 helpers, and Properties builds a ShieldingPropertyList once and then reuses the
 * inherited field.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class Shielding : GraphicalPlacement
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 90
		}

		public ShieldingPropertyList Properties => (ShieldingPropertyList)(properties ?? createPropertyList());

		private protected unsafe Shielding(DmgShieldingHandle* handle)
			: base((DmgVisibleInstanceHandle*)handle)
		{
		}

		public unsafe Shielding()
			: base(null)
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
			useHandle(Module1.rez(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.uov();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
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
			Module1.xgw(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			// The list is stored in the inherited properties field as well as returned, so later
			// reads of Properties skip creation.
			return properties = new ShieldingPropertyList(this);
		}
	}
}
