/*
 * Treats a native image object as a Rectangle that always reports a filled surface. The native
 * layer creates the object or converts a generic handle to it. Its property list is created lazily
 * and cached in the inherited field. Disposal chains this class's step and then Rectangle's
 * through finally.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class Image : Rectangle
	{
		/// <summary>
		/// The image handle is retyped through void* to a rectangle handle; Rectangle then passes
		/// it on as a visible-instance handle.
		/// </summary>
		private protected unsafe Image(DmgImageHandle* handle) : base((DmgRectangleHandle*)(void*)handle)
		{
		}

		/// <summary>
		/// Calls Rectangle's parameterless constructor, which itself passes a null handle up.
		/// </summary>
		public unsafe Image() : base()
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
			// Native conversion from the generic handle to an image handle comes first.
			useHandle(NativeApi.CastToImage(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return NativeApi.GetImageTypeId();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			NativeApi.CreateImage(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			ImagePropertyList imagePropertyList = new ImagePropertyList(this);
			// Kept in properties so later Properties reads skip creation.
			properties = imagePropertyList;
			return imagePropertyList;
		}

		public ImagePropertyList Properties => (ImagePropertyList)(properties ?? createPropertyList());

		public override bool IsSurfaceFilled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Fixed at true regardless of any property values.
				return true;
			}
		}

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
					// In finally so Rectangle's cleanup runs even if this step fails.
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
			InternalTypeId = 91
		}
	}
}
#pragma warning restore CS0108, CS1591
