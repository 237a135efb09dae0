/*
 * Placement created from project or page properties, layered on PropertyPlacement. The two Create
 * methods forward the page, location and property id to the inherited createFrom and differ only
 * in two fixed numeric arguments. Properties lazily builds and caches a
 * ContextPropertyPlacementPropertyList. Native handle setup, the type id and storable-object
 * creation all go through Module1 calls. A plot-frame page can be attached separately and is kept
 * in a field.
 */
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.Base.Internal;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
	public partial class ContextPropertyPlacement : Graphics.PropertyPlacement
	{
		public class Enums
		{
			/// <summary>
			/// Values are not in declaration order. InsertionPoint is 0 and UpperLeft follows it as
			/// 1, while the rest are pinned explicitly, so code that converts numbers must match by
			/// value, not by position in the list.
			/// </summary>
			public enum BasePoint
			{
				InsertionPoint,
				UpperLeft,
				UpperCenter = 5,
				UpperRight = 2,
				MiddleLeft = 7,
				MiddleCenter = 9,
				MiddleRight = 8,
				LowerLeft = 3,
				LowerCenter = 6,
				LowerRight = 4,
				CableUpperLeft = 14,
				CableCenter = 13,
				CableLowerRight = 15,
				Terminal = 16,
				AutoY = 17
			}
		}

		protected internal enum DMClassId
		{
			InternalTypeId = 0x35
		}

		private protected Page m_pPlotFramePage;

		private protected unsafe ContextPropertyPlacement(ContextPropertyInstanceHandle* handle)
			: base((DmgPropertyInstanceHandle*)handle)
		{
		}

		public unsafe ContextPropertyPlacement()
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

		public void CreateFromProjectProperties(Page oPage, PointD oLocation, AnyPropertyId oAnyPropertyId)
		{
			// Same path as CreateFromPageProperties; only the last two numeric arguments passed to
			// createFrom differ.
			createFrom(oPage, oLocation, oAnyPropertyId, 14, 451);
		}

		public void CreateFromPageProperties(Page oPage, PointD oLocation, AnyPropertyId oAnyPropertyId)
		{
			createFrom(oPage, oLocation, oAnyPropertyId, 4, 452);
		}

		public ContextPropertyPlacementPropertyList Properties
		{
			get
			{
				// A list cached by an earlier call is reused. Only when none exists does
				// createPropertyList build one, and it also stores it in properties for later
				// calls.
				UniversalPropertyList universalPropertyList = properties;
				return (ContextPropertyPlacementPropertyList)(((object)((universalPropertyList != null) ? universalPropertyList : createPropertyList())));
			}
		}

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			useHandle(Module1.ojl(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.umo();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			Module1.suj(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			ContextPropertyPlacementPropertyList contextPropertyPlacementPropertyList = new ContextPropertyPlacementPropertyList(this);
			properties = contextPropertyPlacementPropertyList;
			return contextPropertyPlacementPropertyList;
		}

		internal void SetPlotFramePage(Page oPage)
		{
			// Only stores the reference; no native call is made here.
			m_pPlotFramePage = oPage;
		}
	}
}
