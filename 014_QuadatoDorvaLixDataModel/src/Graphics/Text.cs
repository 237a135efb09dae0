/*
 * Plain text element derived from TextBase. Properties returns a TextPropertyList that is built on
 * first access and then cached. The bounding box is taken from the display interface. Handle
 * setup, the type id and storable-object creation are routed through Module1, and the
 * parameterless constructor passes a null handle to the base.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class Text : TextBase
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 30
		}

		private protected unsafe Text(DmgTextHandle* handle)
			: base((DmgBaseTextHandle*)handle)
		{
		}

		public unsafe Text()
			: base(null)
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

		public TextPropertyList Properties
		{
			get
			{
				UniversalPropertyList universalPropertyList = properties;
				return (TextPropertyList)(((object)((universalPropertyList != null) ? universalPropertyList : createPropertyList())));
			}
		}

		public override PointD[] GetBoundingBox()
		{
			return GetBoundingBoxFromDisplayInterface();
		}

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			useHandle(Module1.rfc(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.umj();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			Module1.xhh(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			// The new list is stored in properties before it is returned, which lets Properties
			// skip creation on later calls.
			TextPropertyList textPropertyList = new TextPropertyList(this);
			properties = textPropertyList;
			return textPropertyList;
		}
	}
}
