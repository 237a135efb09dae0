/*
 * Wraps a native polyline as a GraphicalPlacement, and Spline builds on it. A wrapper comes from a
 * raw polyline handle, cast to a visible-instance handle for the base, or from the parameterless
 * constructor with a null handle. Module1 helpers supply the type id, handle binding and storable
 * creation, and Properties caches a PolyLinePropertyList after first use.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class PolyLine : GraphicalPlacement
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 34
		}

		public PolyLinePropertyList Properties => (PolyLinePropertyList)(properties ?? createPropertyList());

		private protected unsafe PolyLine(DmgPolyLineHandle* handle)
			: base((DmgVisibleInstanceHandle*)handle)
		{
		}

		public unsafe PolyLine()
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
			useHandle(Module1.reu(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.upf();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Finalizing releases unmanaged state only, while explicit disposal releases managed
			// state; the base call runs in finally either way.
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
			Module1.xet(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			return properties = new PolyLinePropertyList(this);
		}
	}
}
