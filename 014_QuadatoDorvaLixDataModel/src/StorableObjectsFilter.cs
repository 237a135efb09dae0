using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public class StorableObjectsFilter : AbstractDMObjectFilter
	{
		/// <summary>
		/// Stays NotInitialized until a criterion is set, since the default enum value is 0.
		/// </summary>
		private FilterType m_type;

		private Page m_pPage;

		/// <summary>
		/// The filter type of the object
		/// </summary>
		internal enum FilterType
		{
			NotInitialized,
			Page,
			Properties,
			Category,
			Mixed,
			Parent
		}

		/// <summary>
		/// To filter by pages
		/// </summary>
		public virtual Page Page
		{
			get
			{
				return m_pPage;
			}
			set
			{
				// Casting to object compares the reference and skips any overloaded equality on
				// Page.
				if ((object)value == null)
				{
					throw new ArgumentNullException("p", string.Format(NativeInterop.GetResourceString(112u), "p"));
				}
				configFilterState(FilterType.Page);
				m_pPage = value;
			}
		}

		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		/// <summary>
		/// Constructor for StorableObjectsFilter
		/// </summary>
		/// <param name="rOther">
		/// Specifies the StorableObjectsFilter to be copied to this instance
		/// </param>
		public StorableObjectsFilter(StorableObjectsFilter rOther)
			: base(rOther)
		{
			m_type = rOther.m_type;
			// The page reference is shared with the source filter, not copied.
			m_pPage = rOther.m_pPage;
		}

		/// <summary>
		/// Constructor for StorableObjectsFilter
		/// </summary>
		public StorableObjectsFilter()
		{
		}

		/// <summary>
		/// Used to filter by properties
		/// </summary>
		/// <param name="searchedPropList">
		/// Specifies the property list which is to be filtered for<br />
		/// This parameter must be filled beforehand with required properties and values
		/// </param>
		public unsafe void SetFilteredPropertyList(StorableObjectPropertyList searchedPropList)
		{
			if (searchedPropList == null)
			{
				throw new ArgumentNullException("searchedProperties", string.Format(NativeInterop.GetResourceString(112u), "searchedProperties"));
			}
			configFilterState(FilterType.Properties);
			setFilteredPropertyList(searchedPropList.getPropList());
		}

		/// <summary>
		/// Resets all the conditions of the filter
		/// </summary>
		public override void ResetFilter()
		{
			base.ResetFilter();
			// Page and type are cleared after the base reset, so no old criterion stays behind.
			m_pPage = null;
			m_type = FilterType.NotInitialized;
		}

		internal FilterType getFilterType()
		{
			return m_type;
		}

		/// <summary>
		/// Lets derived filters drive this shared type, since configFilterState here is private.
		/// </summary>
		private protected void setFilterType(FilterType nType)
		{
			m_type = nType;
		}

		private void configFilterState(FilterType newType)
		{
			// First criterion sets the type; any second, different kind sets Mixed, e.g. Page then
			// Properties gives Mixed.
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
