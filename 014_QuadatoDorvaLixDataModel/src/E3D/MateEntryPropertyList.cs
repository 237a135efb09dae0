/*
 * Property list for mate entries layered on Placement3DPropertyList with no members of its own.
 * Both disposal helpers are empty, so cleanup comes from the base class, and addAttachedProperties
 * adds nothing beyond the base.
 */
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.Base.Internal;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D
{
	public class MateEntryPropertyList : Placement3DPropertyList
	{
		public MateEntryPropertyList(StorableObject obj) : base(obj)
		{
		}

		public MateEntryPropertyList()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					disposeManaged();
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
					disposeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void disposeManaged()
		{
		}

		private void disposeUnmanaged()
		{
		}

		private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
		{
			// The same set is handed to the base so the attached properties of the 3D placement
			// list are still collected.
			base.addAttachedProperties(array);
		}
	}
}
