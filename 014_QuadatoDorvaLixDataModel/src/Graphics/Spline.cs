/*
 * Specializes PolyLine for splines. The handle constructor casts its spline handle up to a
 * polyline handle, and the public constructor chains to PolyLine's parameterless one, which passes
 * null further down. Its own DMClassId, Module1 helpers and SplinePropertyList take the place of
 * PolyLine's.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class Spline : PolyLine
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 44
		}

		public SplinePropertyList Properties => (SplinePropertyList)(properties ?? createPropertyList());

		private protected unsafe Spline(DmgSplineHandle* handle)
			: base((DmgPolyLineHandle*)handle)
		{
		}

		public unsafe Spline()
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
			useHandle(Module1.rfa(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.unp();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On the finalizer path only ReleaseUnmanaged runs here, then PolyLine's
			// Dispose(false) runs its own release chain.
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
			Module1.xhc(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			return properties = new SplinePropertyList(this);
		}
	}
}
