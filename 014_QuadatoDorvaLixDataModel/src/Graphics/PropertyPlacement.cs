/*
 * Text placement for property values, derived from TextBase. It can be tied to a parent Placement
 * through SetParent and exposes a lazily created PropertyPlacementPropertyList. Its native handle,
 * type id and storable-object creation map onto Module1 calls. The nested enums give relation
 * kinds, text docking styles and the internal class id.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public class PropertyPlacement : TextBase
	{
		/// <summary>
		/// Function is 0, MainFunction is pinned to 0x4E60 and ArticleReference to 0x4EDE. The
		/// members after that count up by one, so Article is 0x4EDF and SegmentArticle is 0x4EE5.
		/// </summary>
		public enum RelationType
		{
			Function,
			MainFunction = 0x4E60,
			ArticleReference = 0x4EDE,
			Article,
			MainFunctionArticleReference,
			MainFunctionArticle,
			ConnectionArticleReference,
			ConnectionArticle,
			SegmentArticleReference,
			SegmentArticle
		}

		protected internal enum DMClassId
		{
			InternalTypeId = 0x29
		}

		/// <summary>
		/// Values start at 0x80, above the 8 to 64 bits of TextBase.TextDockingDirection.
		/// FirstThreePropertyTexts (0x300) numerically equals FirstPropertyText |
		/// FirstTwoPropertyTexts.
		/// </summary>
		public enum TextDockingStyle
		{
			NoCentering,
			AllPropertyTexts = 0x80,
			FirstPropertyText = 0x100,
			FirstTwoPropertyTexts = 0x200,
			FirstThreePropertyTexts = 0x300
		}

		private protected Placement m_pParent;

		private protected unsafe PropertyPlacement(DmgPropertyInstanceHandle* handle)
			: base((DmgBaseTextHandle*)handle)
		{
		}

		public unsafe PropertyPlacement()
			: base(null)
		{
			// A new placement has no parent until SetParent is called.
			m_pParent = null;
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

		public PropertyPlacementPropertyList Properties
		{
			get
			{
				// The cached list is reused; on first access createPropertyList both builds the
				// list and caches it.
				UniversalPropertyList universalPropertyList = properties;
				return (PropertyPlacementPropertyList)(((object)((universalPropertyList != null) ? universalPropertyList : createPropertyList())));
			}
		}

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			useHandle(Module1.rew(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.uow();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			Module1.xfl(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			PropertyPlacementPropertyList propertyPlacementPropertyList = new PropertyPlacementPropertyList(this);
			properties = propertyPlacementPropertyList;
			return propertyPlacementPropertyList;
		}

		internal void SetParent(Placement pParent)
		{
			m_pParent = pParent;
		}
	}
}
