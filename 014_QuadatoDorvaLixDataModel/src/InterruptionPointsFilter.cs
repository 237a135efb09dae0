using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public class InterruptionPointsFilter : PlacementsFilter
	{
		internal enum FilterType
		{
			NotInitialized,
			Page,
			Name,
			Properties,
			Mixed
		}

		private FilterType m_type;

		private string m_pInterPointName;

		private bool m_bExactNameMatching;

		/// <summary>Constructor for InterruptionPointsFilter</summary>
		/// <param name="rOther">specifies the InterruptionPointsFilter to be copied to the new object</param>
		public InterruptionPointsFilter(InterruptionPointsFilter rOther)
			: base(rOther)
		{
			m_type = rOther.m_type;
			// The name is copied by value, so the copy does not share it.
			m_pInterPointName = ((rOther.m_pInterPointName == null) ? null : (rOther.m_pInterPointName.Clone() as string));
			// The match mode is copied too, so the new filter matches names the same way.
			m_bExactNameMatching = rOther.m_bExactNameMatching;
		}

		/// <summary>Constructor for InterruptionPointsFilter</summary>
		public InterruptionPointsFilter()
		{
			m_type = FilterType.NotInitialized;
			m_pInterPointName = null;
			m_bExactNameMatching = false;
		}

		/// <summary>The interruption point's name</summary>
		public string Name
		{
			get
			{
				return m_pInterPointName;
			}
			set
			{
				// Null is refused; ResetFilter clears the name.
				if (value == null)
				{
					throw new ArgumentNullException("name", string.Format(NativeInterop.GetResourceString(112u), "name"));
				}
				configFilterState(FilterType.Name);
				m_pInterPointName = value;
			}
		}

		/// <summary>Used to filter by properties</summary>
		/// <param name="searchedPropList">specifies the property list which is tu be filtered for
		/// this parameter must be filled beforehand with required properties and values</param>
		public unsafe void SetFilteredPropertyList(FunctionPropertyList searchedPropList)
		{
			if (searchedPropList == null)
			{
				throw new ArgumentNullException("searchedProperties", string.Format(NativeInterop.GetResourceString(112u), "searchedProperties"));
			}
			// Takes a function property list, not an interruption point one.
			configFilterState(FilterType.Properties);
			setFilteredPropertyList(searchedPropList.getPropList());
		}

		/// <summary>Resets the filter</summary>
		public override void ResetFilter()
		{
			// The name and match mode are cleared after the base reset.
			base.ResetFilter();
			m_pInterPointName = null;
			m_type = FilterType.NotInitialized;
			m_bExactNameMatching = false;
		}

		/// <summary>The page to be filtered for</summary>
		public override Page Page
		{
			set
			{
				if ((object)value == null)
				{
					throw new ArgumentNullException("p", string.Format(NativeInterop.GetResourceString(112u), "p"));
				}
				// The base setter records the page in the placement and storable type fields too.
				configFilterState(FilterType.Page);
				base.Page = value;
			}
		}

		/// <summary>Used to determine exact name matching</summary>
		public bool ExactNameMatching
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bExactNameMatching;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Changing the match mode leaves the type unchanged.
				m_bExactNameMatching = value;
			}
		}

		internal FilterType getFilterType()
		{
			return m_type;
		}

		/// <summary>
		/// Same kind keeps the type; e.g. Name then Page gives Mixed.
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
