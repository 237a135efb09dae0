/*
 * Wraps a native line as a GraphicalPlacement whose location is its start point. The native layer
 * creates the line or converts a generic handle to it. A typed property list is created on first
 * access and cached in the shared properties field. Dispose calls this class's step and then the
 * base's in finally, on both paths.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.Base;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public partial class Line : GraphicalPlacement
	{
		/// <summary>
		/// The line handle is reinterpreted through void* as a visible-instance handle.
		/// </summary>
		private protected unsafe Line(DmgLineHandle* handle) : base((DmgVisibleInstanceHandle*)(void*)handle)
		{
		}

		public unsafe Line() : base(null)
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
			// The native layer converts the generic handle to a line handle before useHandle.
			useHandle(NativeApi.CastToLine(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return NativeApi.GetLineTypeId();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			NativeApi.CreateLine(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			LinePropertyList linePropertyList = new LinePropertyList(this);
			// Cached so Properties builds the list at most once while the field holds it.
			properties = linePropertyList;
			return linePropertyList;
		}

		public LinePropertyList Properties => (LinePropertyList)(properties ?? createPropertyList());

		/// <summary>
		/// The base location is replaced by StartPoint, so a line is placed by its first point.
		/// </summary>
		public override PointD Location => StartPoint;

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
					// base.Dispose in finally guarantees base cleanup after this step.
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
			InternalTypeId = 31
		}
	}
}
#pragma warning restore CS0108, CS1591
