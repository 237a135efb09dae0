using System;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public class ArticleReferencesFilter : AbstractDMObjectFilter
	{
		/// <summary>
		/// The type records which criteria were set; a second kind of criterion turns it into
		/// Mixed.
		/// </summary>
		internal enum FilterType
		{
			NotInitialized,
			PartNr,
			Properties,
			Mixed
		}

		private FilterType m_type;

		private string m_pPartName;

		/// <summary>
		/// Constructor for ArticleReferencesFilter
		/// </summary>
		/// <param name="rOther">
		/// Specifies the ArticleReferencesFilter to be copied to this object
		/// </param>
		public ArticleReferencesFilter(ArticleReferencesFilter rOther)
			: base(rOther)
		{
			m_type = rOther.m_type;
			// The part number is copied by value, so the copy is independent of the source filter.
			m_pPartName = ((rOther.m_pPartName == null) ? null : (rOther.m_pPartName.Clone() as string));
		}

		/// <summary>
		/// Constructor for ArticleReferencesFilter
		/// </summary>
		public ArticleReferencesFilter()
		{
			m_type = FilterType.NotInitialized;
			m_pPartName = null;
		}

		/// <summary>
		/// Used to filter by PartNr
		/// </summary>
		public string PartNr
		{
			get
			{
				return m_pPartName;
			}
			set
			{
				// Null is refused; ResetFilter is the way to clear the part number.
				if (value == null)
				{
					throw new ArgumentNullException("partNr", string.Format(NativeInterop.GetResourceString(112u), "partNr"));
				}
				// State changes before the value is stored, so a rejected null never changes the
				// filter type.
				configFilterState(FilterType.PartNr);
				m_pPartName = value;
			}
		}

		/// <summary>
		/// Used to filter by properties
		/// </summary>
		/// <param name="searchedPropList">
		/// Specifies the property list which is to be filtered for<br />
		/// This parameter must be filled beforehand with required properties and values
		/// </param>
		public unsafe void SetFilteredPropertyList(ArticleReferencePropertyList searchedPropList)
		{
			if (searchedPropList == null)
			{
				throw new ArgumentNullException("searchedProperties", string.Format(NativeInterop.GetResourceString(112u), "searchedProperties"));
			}
			configFilterState(FilterType.Properties);
			setFilteredPropertyList(searchedPropList.getPropList());
		}

		/// <summary>
		/// Resets the filter
		/// </summary>
		public override void ResetFilter()
		{
			// Base reset clears the shared property list before local fields return to their start
			// state.
			base.ResetFilter();
			m_pPartName = null;
			m_type = FilterType.NotInitialized;
		}

		internal FilterType getFilterType()
		{
			return m_type;
		}

		/// <summary>
		/// Same kind again keeps the type; a different kind after any criterion gives Mixed, e.g.
		/// PartNr then Properties gives Mixed.
		/// </summary>
		private void configFilterState(FilterType newType)
		{
			if (m_type != newType)
			{
				if (m_type == FilterType.NotInitialized)
				{
					m_type = newType;
				}
				else
				{
					m_type = FilterType.Mixed;
				}
			}
		}
	}
}
