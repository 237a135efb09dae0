using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public class PlacementsFilter : StorableObjectsFilter
	{
		/// <summary>
		/// Has its own type, separate from the base filter's; both are updated when the page is
		/// set.
		/// </summary>
		internal enum FilterType
		{
			NotInitialized,
			Page,
			Properties,
			Mixed
		}

		private FilterType m_type;

		public override Page Page
		{
			set
			{
				if ((object)value == null)
				{
					throw new ArgumentNullException("p", string.Format(NativeInterop.GetResourceString(112u), "p"));
				}
				// Base setter also updates the base type, so the page is recorded in two type
				// fields.
				configFilterState(FilterType.Page);
				base.Page = value;
			}
		}

		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		/// <summary>
		/// Constructor for placementsFilter
		/// </summary>
		/// <param name="rOther">
		/// Specifies the placementsFilter object to be copied to the new instance
		/// </param>
		public PlacementsFilter(PlacementsFilter rOther)
			: base(rOther)
		{
			// The base copy constructor already copied the page and the base type.
			m_type = rOther.m_type;
		}

		/// <summary>
		/// Constructor for placementsFilter
		/// </summary>
		public PlacementsFilter()
		{
			m_type = FilterType.NotInitialized;
		}

		/// <summary>
		/// Used to filter by properties
		/// </summary>
		/// <param name="searchedPropList">
		/// Specifies the property list which is to be filtered for<br />
		/// This parameter must be filled beforehand with required properties and values
		/// </param>
		public unsafe void SetFilteredPropertyList(PlacementPropertyList searchedPropList)
		{
			if (searchedPropList == null)
			{
				throw new ArgumentNullException("searchedProperties", string.Format(NativeInterop.GetResourceString(112u), "searchedProperties"));
			}
			// Only this class's type is updated; the base type keeps its own value.
			configFilterState(FilterType.Properties);
			setFilteredPropertyList(searchedPropList.getPropList());
		}

		/// <summary>
		/// Resets all conditions of the filter
		/// </summary>
		public override void ResetFilter()
		{
			// Base reset clears the page and base type; then this type is cleared.
			base.ResetFilter();
			m_type = FilterType.NotInitialized;
		}

		internal FilterType getFilterType()
		{
			return m_type;
		}

		/// <summary>
		/// Same kind keeps the type; a second, different kind gives Mixed.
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
