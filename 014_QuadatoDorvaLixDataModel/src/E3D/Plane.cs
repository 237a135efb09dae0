/*
 * Wraps a native plane as a Placement3D that also serves as an IFunctionBase. Every name member
 * (Name, VisibleName, NameParts, VisibleNameParts, IsNameEmpty) reads and writes through
 * getInternalFunctionWrapper, so the plane keeps no name state itself. The handle constructor
 * casts its plane handle to a Function3D handle for the base, and the public constructor passes
 * null. Properties creates a PlanePropertyList once and reuses it from the inherited field.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.DataModel.E3D
{
	public partial class Plane : Placement3D, IFunctionBase
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 170
		}

		public PlanePropertyList Properties => (PlanePropertyList)(properties ?? createPropertyList());

		/// <summary>
		/// Virtual so subclasses can redirect naming; each get or set calls
		/// getInternalFunctionWrapper again rather than holding the wrapper.
		/// </summary>
		public virtual string Name
		{
			get
			{
				return getInternalFunctionWrapper().Name;
			}
			set
			{
				getInternalFunctionWrapper().Name = value;
			}
		}

		public virtual string VisibleName
		{
			get
			{
				return getInternalFunctionWrapper().VisibleName;
			}
			set
			{
				getInternalFunctionWrapper().VisibleName = value;
			}
		}

		public virtual FunctionBasePropertyList NameParts
		{
			get
			{
				return getInternalFunctionWrapper().NameParts;
			}
			set
			{
				getInternalFunctionWrapper().NameParts = value;
			}
		}

		public virtual FunctionBasePropertyList VisibleNameParts
		{
			get
			{
				return getInternalFunctionWrapper().VisibleNameParts;
			}
			set
			{
				getInternalFunctionWrapper().VisibleNameParts = value;
			}
		}

		public virtual bool IsNameEmpty
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return getInternalFunctionWrapper().IsNameEmpty;
			}
		}

		private protected unsafe Plane(DMCabPlaneHandle* handle)
			: base((DMFunction3DHandle*)handle)
		{
		}

		public unsafe Plane()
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
			useHandle(Module1.rlh(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.umz();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On the finalizer path only ReleaseUnmanaged runs; managed cleanup happens only on
			// explicit disposal. The base is disposed in finally either way.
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
			Module1.yka(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			return properties = new PlanePropertyList(this);
		}
	}
}
