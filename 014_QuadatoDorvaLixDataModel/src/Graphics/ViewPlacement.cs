/*
 * Specializes Group as a view placement. The handle constructor casts a view-placement handle to a
 * group handle, and the public constructor chains to Group's parameterless one. Module1 helpers
 * bind handles, supply the type id and create the storable object, and Properties caches a
 * ViewPlacementPropertyList after first use.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class ViewPlacement : Group
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 190
		}

		public ViewPlacementPropertyList Properties => (ViewPlacementPropertyList)(properties ?? createPropertyList());

		private protected unsafe ViewPlacement(DmgViewPlacementHandle* handle)
			: base((DmgGroupHandle*)handle)
		{
		}

		public ViewPlacement()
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
			useHandle(Module1.rcu(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.umv();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// When finalizing, only the unmanaged release runs before Group's Dispose(false);
			// explicit disposal runs the managed release before Group's Dispose(true). The base
			// call is in finally either way.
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
			Module1.wmu(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			return properties = new ViewPlacementPropertyList(this);
		}
	}
}
