/*
 * Represents a native locked mounting area as a Rectangle subtype. The native layer creates the
 * object under an id or converts a generic handle to it. Its typed property list is built once and
 * cached in the inherited properties field. Disposal runs this class's step and then Rectangle's
 * in finally, for both the explicit and the finalizer path.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class LockedMountingArea : Rectangle
	{
		/// <summary>
		/// Retypes the handle through void* to the rectangle handle Rectangle's constructor
		/// expects.
		/// </summary>
		private protected unsafe LockedMountingArea(DMLockedMountingAreaHandle* handle) : base((DmgRectangleHandle*)(void*)handle)
		{
		}

		/// <summary>
		/// Goes through Rectangle's parameterless constructor, which starts with a null handle.
		/// </summary>
		public unsafe LockedMountingArea() : base()
		{
		}

		private void DisposeManaged()
		{
		}

		private void ReleaseNative()
		{
		}

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			// The generic handle is converted natively into this type's handle.
			useHandle(NativeApi.CastToLockedMountingArea(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return NativeApi.GetLockedMountingAreaTypeId();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			// Native creation fills result for the given id.
			NativeApi.CreateLockedMountingArea(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			LockedMountingAreaPropertyList lockedMountingAreaPropertyList = new LockedMountingAreaPropertyList(this);
			// Assigned to properties before returning so the cast in Properties finds it next
			// time.
			properties = lockedMountingAreaPropertyList;
			return lockedMountingAreaPropertyList;
		}

		public LockedMountingAreaPropertyList Properties => (LockedMountingAreaPropertyList)(properties ?? createPropertyList());

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeManaged();
				}
				finally
				{
					// Rectangle's cleanup runs in finally even if this step throws.
					base.Dispose(disposing: true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(disposing: false);
				}
			}
		}

		protected internal enum DMClassId
		{
			InternalTypeId = 123
		}
	}
}
#pragma warning restore CS0108, CS1591
