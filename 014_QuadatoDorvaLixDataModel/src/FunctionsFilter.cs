using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public partial class FunctionsFilter : PlacementsFilter
	{
		/// <summary>
		/// Uninitialized means there is no placed criterion; IsPlaced then reads false, the same as
		/// NotPlaced.
		/// </summary>
		internal enum PlacedState
		{
			Placed,
			NotPlaced,
			Uninitialized
		}

		/// <summary>
		/// Has its own type field alongside those of PlacementsFilter and StorableObjectsFilter.
		/// </summary>
		internal enum FilterType
		{
			NotInitialized,
			Page,
			Name,
			Properties,
			Category,
			PlacedNotPlaced,
			Mixed
		}

		private FilterType m_type;

		private string m_pFuncName;

		private Function.Enums.Category m_funcCat;

		private PlacedState m_placed;

		private bool m_bExactNameMatching;

		private unsafe EPropertyList* m_pIdentPropList;

		/// <summary>
		/// Explicit disposal reuses the finalizer path.
		/// </summary>
		private void OnDispose()
		{
			OnFinalize();
		}

		/// <summary>
		/// Constructor for the filter
		/// </summary>
		public unsafe FunctionsFilter()
		{
			m_type = FilterType.NotInitialized;
			m_pFuncName = null;
			// Undefined marks an unset category here, whereas the 3D filter uses Invalid.
			m_funcCat = Function.Enums.Category.Undefined;
			m_placed = PlacedState.Uninitialized;
			m_bExactNameMatching = false;
			m_pIdentPropList = null;
		}

		/// <summary>
		/// The function name
		/// </summary>
		public string Name
		{
			get
			{
				return m_pFuncName;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("name", string.Format(NativeInterop.GetResourceString(112u), "name"));
				}
				// Type is updated before the name is stored, after the null check.
				configFilterState(FilterType.Name);
				m_pFuncName = value;
			}
		}

		/// <summary>
		/// Used to filter by properties
		/// </summary>
		/// <param name="searchedPropList">
		/// specifies the property list which is to be filtered
		/// </param>
		public unsafe void SetFilteredPropertyList(FunctionBasePropertyList searchedPropList)
		{
			if (searchedPropList == null)
			{
				throw new ArgumentNullException("searchedProperties", string.Format(NativeInterop.GetResourceString(112u), "searchedProperties"));
			}
			// Base-class lists and function lists both set the same Properties kind.
			configFilterState(FilterType.Properties);
			setFilteredPropertyList(searchedPropList.getPropList());
		}

		/// <summary>
		/// Used to filter by properties
		/// </summary>
		/// <param name="searchedPropList">
		/// Specifies the property list which is to be filtered for<br />
		/// This parameter must be filled beforehand with required properties and values
		/// </param>
		public unsafe void SetFilteredPropertyList(FunctionPropertyList searchedPropList)
		{
			if (searchedPropList == null)
			{
				throw new ArgumentNullException("searchedProperties", string.Format(NativeInterop.GetResourceString(112u), "searchedProperties"));
			}
			configFilterState(FilterType.Properties);
			setFilteredPropertyList(searchedPropList.getPropList());
		}

		/// <summary>
		/// Resets all conditions from the filter
		/// </summary>
		public override void ResetFilter()
		{
			// Every local criterion goes back to its constructor value; the ident list is not
			// reset.
			base.ResetFilter();
			m_funcCat = Function.Enums.Category.Undefined;
			m_pFuncName = null;
			m_type = FilterType.NotInitialized;
			m_placed = PlacedState.Uninitialized;
			m_bExactNameMatching = false;
		}

		/// <summary>
		/// Gets/sets a category on which the function will be filtered by
		/// </summary>
		public Function.Enums.Category Category
		{
			get
			{
				return m_funcCat;
			}
			set
			{
				// Setting any category, Undefined included, counts as a Category criterion.
				m_funcCat = value;
				configFilterState(FilterType.Category);
			}
		}

		/// <summary>
		/// The page to be filtered for
		/// </summary>
		public override Page Page
		{
			set
			{
				if ((object)value == null)
				{
					throw new ArgumentNullException("p", string.Format(NativeInterop.GetResourceString(112u), "p"));
				}
				// Base setter also updates the placement and storable types, so the page sits in
				// three type fields.
				configFilterState(FilterType.Page);
				base.Page = value;
			}
		}

		/// <summary>
		/// Used to determine if it is a filter for placed or unplaced functions
		/// </summary>
		public bool IsPlaced
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_placed == PlacedState.Placed;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Either value counts as a criterion; only ResetFilter goes back to Uninitialized.
				if (value)
				{
					m_placed = PlacedState.Placed;
				}
				else
				{
					m_placed = PlacedState.NotPlaced;
				}
				configFilterState(FilterType.PlacedNotPlaced);
			}
		}

		/// <summary>
		/// Specifies whether an exact name match will be applied or not
		/// </summary>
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
				// Changes how Name matches without counting as a criterion.
				m_bExactNameMatching = value;
			}
		}

		internal FilterType getFilterType()
		{
			return m_type;
		}

		internal PlacedState getPlacedState()
		{
			return m_placed;
		}

		internal unsafe EPropertyList* getIdentEPropertyList()
		{
			return m_pIdentPropList;
		}

		/// <summary>
		/// A second, different kind gives Mixed, e.g. Name then Category gives Mixed.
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
