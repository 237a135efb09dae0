/*
 * Exposes a native dimension item as a GraphicalPlacement, with a typed handle, a lazily cached
 * property list and a layered dispose. The native layer converts a generic handle to this type
 * when setHandle is called. An obsolete Create overload forwards to the four-argument form. Nested
 * enums give the line terminations, precisions, dimension types and units that the properties use.
 * Disposal runs this class's step and then the base class's in finally, whether called explicitly
 * or from the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public partial class DimensionItem : GraphicalPlacement
	{
		/// <summary>
		/// The pointer is retyped through void* to the base handle type; the address itself is
		/// unchanged.
		/// </summary>
		private protected unsafe DimensionItem(DmgDimensionItemHandle* handle) : base((DmgVisibleInstanceHandle*)(void*)handle)
		{
		}

		public unsafe DimensionItem() : base(null)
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
			// Native conversion from the generic handle happens before it reaches useHandle.
			useHandle(NativeApi.CastToDimensionItem(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return NativeApi.GetDimensionItemTypeId();
		}

		[Obsolete("This method has been deprecated. Please use Create method without DimensionType parameter.")]
		public void Create(Page page, Quadato.DorvaLix.Base.PointD pntFirstDimPoint, Quadato.DorvaLix.Base.PointD pntSecondDimPoint, Quadato.DorvaLix.Base.PointD pntEndDimPoint, DimensionItem.Enums.DimensionType dimensionType)
		{
			// dimensionType is dropped and the four-point overload runs, so every type value gives
			// the same result.
			Create(page, pntFirstDimPoint, pntSecondDimPoint, pntEndDimPoint);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			// Cached in properties so the next Properties read returns this same instance.
			DimensionItemPropertyList dimensionItemPropertyList = new DimensionItemPropertyList(this);
			properties = dimensionItemPropertyList;
			return dimensionItemPropertyList;
		}

		public DimensionItemPropertyList Properties => (DimensionItemPropertyList)(properties ?? createPropertyList());

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Base cleanup in finally still runs if this step throws.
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
			public enum DimensionLineTermination
			{
				/// <summary>
				/// Arrow to Circle take 0 to 4; ObliqueLine jumps to 12, so 5 to 11 are not
				/// members.
				/// </summary>
				Arrow,
				Without,
				Point,
				SmallPoint,
				Circle,
				ObliqueLine = 12
			}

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

			public enum DimensionType
			{
				/// <summary>
				/// Starts at 1, so the default value 0 of this enum is not a named type.
				/// </summary>
				Linear = 1,
				Aligned = 2,
				Angular = 3
			}

			public enum DimensionUnit
			{
				/// <summary>
				/// Explicit, gapped values; unlike the circle units this list also has Grad and
				/// Rad.
				/// </summary>
				Mm = 1,
				Cm = 2,
				M = 4,
				Km = 6,
				Inch = 8,
				Inch2 = 9,
				Inch3 = 10,
				Grad = 33,
				Rad = 34
			}
		}

		protected internal enum DMClassId
		{
			InternalTypeId = 97
		}
	}
}
#pragma warning restore CS0108, CS1591
