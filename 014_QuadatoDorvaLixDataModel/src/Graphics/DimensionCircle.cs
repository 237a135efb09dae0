/*
 * Wraps a native dimension-circle object as a GraphicalPlacement. The native layer either creates
 * the object or converts a generic handle to it. Its typed property list is built on first access
 * and cached in the inherited properties field. Disposal runs this class's own step first and the
 * base class's in a finally block, on both the explicit and the finalizer path.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class DimensionCircle : GraphicalPlacement
	{
		/// <summary>
		/// Reinterprets the typed handle through void* as the base visible-instance handle so it
		/// can go to the base constructor.
		/// </summary>
		private protected unsafe DimensionCircle(DmgDimensionCircleHandle* handle) : base((DmgVisibleInstanceHandle*)(void*)handle)
		{
		}

		public unsafe DimensionCircle() : base(null)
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
			// The generic handle is converted to this type by the native layer before useHandle
			// receives it.
			useHandle(NativeApi.CastToDimensionCircle(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return NativeApi.GetDimensionCircleTypeId();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			// The native layer builds the object under the given id and writes it into result.
			NativeApi.CreateDimensionCircle(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			// Stores the new list in the shared field as well as returning it, so Properties
			// reuses it on later calls.
			DimensionCirclePropertyList dimensionCirclePropertyList = new DimensionCirclePropertyList(this);
			properties = dimensionCirclePropertyList;
			return dimensionCirclePropertyList;
		}

		/// <summary>
		/// Creates the list only while the field is null; the cast assumes the cached list is of
		/// this type.
		/// </summary>
		public DimensionCirclePropertyList Properties => (DimensionCirclePropertyList)(properties ?? createPropertyList());

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// base.Dispose sits in finally so base cleanup still runs if this step throws.
					DisposeManaged();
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
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		public class Enums
		{
			/// <summary>
			/// Implicitly numbered 0 (None) to 6 (OneMillionth) in declaration order.
			/// </summary>
			public enum DimensionPrecision
			{
				None,
				OneTenth,
				OneHundredth,
				OneThousandth,
				OneTenThousandth,
				OneHundredThousandth,
				OneMillionth
			}

			public enum DimensionUnit
			{
				/// <summary>
				/// Values are explicit and non-contiguous, so a raw number such as 3 maps to no
				/// named unit.
				/// </summary>
				Mm = 1,
				Cm = 2,
				M = 4,
				Km = 6,
				Inch = 8,
				Inch2 = 9,
				Inch3 = 10
			}
		}

		protected internal enum DMClassId
		{
			InternalTypeId = 101
		}
	}
}
#pragma warning restore CS0108, CS1591
