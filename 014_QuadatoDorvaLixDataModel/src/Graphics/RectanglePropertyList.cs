/*
 * Gives a rectangle's property list write-only setters for start X and Y, angle, width and height.
 * Each setter forwards its value to setProp under the matching AnyPropertyId, with or without an
 * element index. Dispose runs empty local hooks and then chains to the base class.
 */
using Quadato.DorvaLix.Base;
namespace Quadato.DorvaLix.DataModel.Graphics {
	/// <summary>Properties of Quadato.DorvaLix.DataModel.Graphics.Rectangle</summary>
	public class RectanglePropertyList : GraphicalPlacementPropertyList {
		public RectanglePropertyList(StorableObject obj) : base(obj)
		{
		}

		public RectanglePropertyList()
		{
		}

		private void onManagedDispose()
		{
		}
		private void onUnManagedDispose()
		{
		}
		public void set_RECTANGLE_START_X(int index, PropertyValue pv) { setProp(AnyPropertyId.RECTANGLE_START_X, index, pv); }
		public PropertyValue RECTANGLE_START_X { set { setProp(AnyPropertyId.RECTANGLE_START_X, value); } }
		public void set_RECTANGLE_START_Y(int index, PropertyValue pv) { setProp(AnyPropertyId.RECTANGLE_START_Y, index, pv); }
		public PropertyValue RECTANGLE_START_Y { set { setProp(AnyPropertyId.RECTANGLE_START_Y, value); } }
		public void set_RECTANGLE_ANGLE(int index, PropertyValue pv) { setProp(AnyPropertyId.RECTANGLE_ANGLE, index, pv); }
		public PropertyValue RECTANGLE_ANGLE { set { setProp(AnyPropertyId.RECTANGLE_ANGLE, value); } }
		public void set_RECTANGLE_WIDTH(int index, PropertyValue pv) { setProp(AnyPropertyId.RECTANGLE_WIDTH, index, pv); }
		public PropertyValue RECTANGLE_WIDTH { set { setProp(AnyPropertyId.RECTANGLE_WIDTH, value); } }
		/// <summary>
		/// Height has no set_ method, because its indexed form is this indexer: list[1] = pv writes
		/// element 1 of RECTANGLE_HEIGHT.
		/// </summary>
		public PropertyValue this[int index] { set { setProp(AnyPropertyId.RECTANGLE_HEIGHT, index, value); } }
		public PropertyValue RECTANGLE_HEIGHT { set { setProp(AnyPropertyId.RECTANGLE_HEIGHT, value); } }
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block hands on to the base even if the hook throws, and the
				// exception still propagates afterwards.
				try
				{
					onManagedDispose();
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
					onUnManagedDispose();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
