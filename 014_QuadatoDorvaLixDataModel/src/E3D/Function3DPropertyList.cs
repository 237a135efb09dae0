/*
 * Adds four identifiers to the write-only setters inherited from Placement3DPropertyList. Each
 * member forwards its value to setProp under a fixed AnyPropertyId, either with an element index
 * or without one. Dispose runs an empty local hook and then chains to the base class.
 */
using Quadato.DorvaLix.Base;
using System;
using System.ComponentModel;
namespace Quadato.DorvaLix.DataModel.E3D
{
	/// <summary>
	/// This class adds the DMCABBASE_* and PLACEHOLDER_UNIQUE_LORDEMEX_ID identifiers on top of
	/// everything in Placement3DPropertyList.
	/// </summary>
	public class Function3DPropertyList : Placement3DPropertyList
	{
		public Function3DPropertyList(StorableObject obj) : base(obj)
		{
		}

		public Function3DPropertyList()
		{
		}

		private void onManagedDispose()
		{
		}
		private void onUnManagedDispose()
		{
		}
		/// <summary>
		/// Only the property below carries the Obsolete and EditorBrowsable attributes. This
		/// indexed method has neither, so calling it raises no compiler warning.
		/// </summary>
		public void set_PLACEHOLDER_UNIQUE_LORDEMEX_ID(int index, PropertyValue pv) { setProp(AnyPropertyId.PLACEHOLDER_UNIQUE_LORDEMEX_ID, index, pv); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue PLACEHOLDER_UNIQUE_LORDEMEX_ID { set { setProp(AnyPropertyId.PLACEHOLDER_UNIQUE_LORDEMEX_ID, value); } }
		public void set_DMCABBASE_THERMDIST(int index, PropertyValue pv) { setProp(AnyPropertyId.DMCABBASE_THERMDIST, index, pv); }
		public PropertyValue DMCABBASE_THERMDIST { set { setProp(AnyPropertyId.DMCABBASE_THERMDIST, value); } }
		public void set_DMCABBASE_ANGLE_IN(int index, PropertyValue pv) { setProp(AnyPropertyId.DMCABBASE_ANGLE_IN, index, pv); }
		public PropertyValue DMCABBASE_ANGLE_IN { set { setProp(AnyPropertyId.DMCABBASE_ANGLE_IN, value); } }
		/// <summary>
		/// This indexer is the indexed form of DMCABBASE_ANGLE_OUT, so list[2] = pv writes element
		/// 2 of it. It hides the inherited indexer instead of overriding it, so the compile-time
		/// type decides which property is written: through a Placement3DPropertyList reference, the
		/// same syntax writes INSTANCE_REVISION_LOG_TIME.
		/// </summary>
		public PropertyValue this[int index] { set { setProp(AnyPropertyId.DMCABBASE_ANGLE_OUT, index, value); } }
		public PropertyValue DMCABBASE_ANGLE_OUT { set { setProp(AnyPropertyId.DMCABBASE_ANGLE_OUT, value); } }
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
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
