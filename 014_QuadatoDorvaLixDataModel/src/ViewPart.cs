/*
 * Data-model object for a view part, built on Block and bound to a native handle. Its type id,
 * object creation and handle setup go through NativeInterop, and its bounding box comes from the
 * display interface. Its properties are a ViewPartPropertyList created on first use and cached in
 * the inherited properties field.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public class ViewPart : Block
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 191
		}

		public ViewPartPropertyList Properties
		{
			get
			{
				// The cast holds because createPropertyList below stores a ViewPartPropertyList. A
				// cached list of any other type would make the cast throw.
				return (ViewPartPropertyList)(properties ?? createPropertyList());
			}
		}

		private protected unsafe ViewPart(DMViewPartReferenceHandle* handle)
			: base((DmgBaseReferenceHandle*)handle)
		{
		}

		/// <summary>
		/// Constructor for ViewPart
		/// </summary>
		public ViewPart()
		{
		}

		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		public override PointD[] GetBoundingBox()
		{
			return GetBoundingBoxFromDisplayInterface();
		}

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			// Offsets the handle by a fixed amount before useHandle adopts it.
			useHandle(NativeInterop.OffsetHandle(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return NativeInterop.GetViewPartTypeId();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			NativeInterop.CreateViewPartObject(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			var viewPartPropertyList = new ViewPartPropertyList(this);
			properties = viewPartPropertyList;
			return viewPartPropertyList;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					OnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				OnFinalize();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
