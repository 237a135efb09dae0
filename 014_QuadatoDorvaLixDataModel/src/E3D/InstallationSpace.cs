/*
 * Wraps a native installation-space object as a Function3D. A wrapper comes from a raw handle, or
 * from the parameterless constructor with a null handle until Create or CreateTransient passes the
 * project to Create_Internal. Properties builds its list on first read and caches it in the
 * inherited field. setHandle, getStaticTypeId and createStorableObject tie the wrapper to its
 * native type through Module1 helpers.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.DataModel.E3D
{
	public partial class InstallationSpace : Function3D
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 183
		}

		public override string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				base.Name = value;
			}
		}

		public InstallationSpacePropertyList Properties => (InstallationSpacePropertyList)(properties ?? createPropertyList());

		private protected unsafe InstallationSpace(DMCabInstallationSpaceHandle* handle)
			: base((DMCabBaseHandle*)handle)
		{
		}

		public unsafe InstallationSpace()
			: base(null)
		{
		}

		public void Create(Project oProject)
		{
			Create_Internal(oProject, false);
		}

		/// <summary>
		/// Passes true to Create_Internal where Create passes false; that flag is the only
		/// difference between the two.
		/// </summary>
		public void CreateTransient(Project oProject)
		{
			Create_Internal(oProject, true);
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			useHandle(Module1.rkp(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.ulv();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// When finalizing, only ReleaseUnmanaged runs; explicit disposal runs ReleaseManaged
			// instead. The base call is in finally either way.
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
			Module1.yhv(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			return properties = new InstallationSpacePropertyList(this);
		}
	}
}
