/*
 * Wraps a native rectangle as a GraphicalPlacement and serves as the base for Image and
 * LockedMountingArea. The native layer creates the rectangle or converts a generic handle to it.
 * Its property list is built lazily and cached in the inherited field. Disposal runs this class's
 * step and then the base's in finally on both paths.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public partial class Rectangle : GraphicalPlacement
	{
		/// <summary>
		/// Subclasses pass their own handles here, retyped to a rectangle handle; this constructor
		/// retypes it again through void* for the base.
		/// </summary>
		private protected unsafe Rectangle(DmgRectangleHandle* handle) : base((DmgVisibleInstanceHandle*)(void*)handle)
		{
		}

		/// <summary>
		/// A null handle goes to the base; subclasses using the parameterless constructor start
		/// here too.
		/// </summary>
		public unsafe Rectangle() : base(null)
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
			// Native code converts the generic handle to a rectangle handle.
			useHandle(NativeApi.CastToRectangle(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return NativeApi.GetRectangleTypeId();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			NativeApi.CreateRectangle(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			RectanglePropertyList rectanglePropertyList = new RectanglePropertyList(this);
			// Stored before returning so Properties reuses it.
			properties = rectanglePropertyList;
			return rectanglePropertyList;
		}

		public RectanglePropertyList Properties => (RectanglePropertyList)(properties ?? createPropertyList());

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
					// base.Dispose in finally keeps base cleanup running if this step throws.
					base.Dispose(true);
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
					base.Dispose(false);
				}
			}
		}

		protected internal enum DMClassId
		{
			InternalTypeId = 89
		}
	}
}
#pragma warning restore CS0108, CS1591
