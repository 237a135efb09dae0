/*
 * Exposes write-only setters for the copper bundle designation of a wrapped StorableObject,
 * handing each assignment and its property id to the inherited setProp.
 */
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Graphics;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D
{
	public class CopperBundlePropertyList : Function3DPropertyList
	{
		public CopperBundlePropertyList(StorableObject obj) : base(obj)
		{
		}

		public CopperBundlePropertyList()
		{
		}

		/// <summary>
		/// The indexer is the only indexed path for COPPERBUNDLE_DESIGNATION in this class, since
		/// it has no set_ method. For example, list[2] = v passes index 2 and v to setProp.
		/// </summary>
		public PropertyValue this[int index] { set { setProp(AnyPropertyId.COPPERBUNDLE_DESIGNATION, index, value); } }
		public PropertyValue COPPERBUNDLE_DESIGNATION { set { setProp(AnyPropertyId.COPPERBUNDLE_DESIGNATION, value); } }

		#region IDisposable Support
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try {
				} finally {
					base.Dispose(true);
				}
			}
			else
			{
				try {
				} finally {
					base.Dispose(false);
				}
			}
		}
		#endregion
	}
}
