/*
 * Gives write-only access to the text contents, file and description of a hyperlink object. Every
 * setter forwards its property id, an optional index and the value to the inherited setProp, so
 * nothing can be read back through this class.
 */
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Graphics;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class HyperLinkPropertyList : TextBasePropertyList
	{
		public HyperLinkPropertyList(StorableObject obj) : base(obj)
		{
		}

		public HyperLinkPropertyList()
		{
		}

		public void set_TEXT_CONTENTS(int index, PropertyValue pv) { setProp(AnyPropertyId.TEXT_CONTENTS, index, pv); }
		public PropertyValue TEXT_CONTENTS { set { setProp(AnyPropertyId.TEXT_CONTENTS, value); } }

		public void set_FILE(int index, PropertyValue pv) { setProp(AnyPropertyId.FILE, index, pv); }
		public PropertyValue FILE { set { setProp(AnyPropertyId.FILE, value); } }

		/// <summary>
		/// DESCRIPTION has no set_ method, so indexed writes go through this indexer. For example,
		/// list[0] = v equals setProp(DESCRIPTION, 0, v).
		/// </summary>
		public PropertyValue this[int index] { set { setProp(AnyPropertyId.DESCRIPTION, index, value); } }
		public PropertyValue DESCRIPTION { set { setProp(AnyPropertyId.DESCRIPTION, value); } }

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
