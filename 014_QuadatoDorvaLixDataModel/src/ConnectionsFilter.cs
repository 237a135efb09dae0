using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public class ConnectionsFilter : AbstractDMObjectFilter
	{
		/// <summary>
		/// Page and Function are tracked separately; both together give Mixed.
		/// </summary>
		internal enum FilterType
		{
			NotInitialized,
			Function,
			Page,
			Properties,
			Mixed
		}

		private FilterType m_type;

		private Function m_pFunction;

		private Page m_pPage;

		/// <summary>
		/// Sets the page to be filtered for
		/// </summary>
		[Obsolete("Please use SetFilteredPropertyList method instead.")]
		public Page Page
		{
			get
			{
				return m_pPage;
			}
			set
			{
				// Null is refused, so a set page can only be cleared by disposal or a new filter.
				if ((object)value == null)
				{
					throw new ArgumentNullException("p", string.Format(NativeInterop.GetResourceString(112u), "p"));
				}
				configFilterState(FilterType.Page);
				m_pPage = value;
			}
		}

		/// <summary>
		/// Used to filter by connections belonging to a specific function
		/// </summary>
		public Function Function
		{
			get
			{
				return m_pFunction;
			}
			set
			{
				if ((object)value == null)
				{
					throw new ArgumentNullException("func", string.Format(NativeInterop.GetResourceString(112u), "func"));
				}
				configFilterState(FilterType.Function);
				m_pFunction = value;
			}
		}

		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		/// <summary>
		/// Constructor for ConnectionsFilter
		/// </summary>
		/// <param name="rOther">
		/// Specifies the ConnectionsFilter to be copied to this object
		/// </param>
		public ConnectionsFilter(ConnectionsFilter rOther)
			: base(rOther)
		{
			m_type = rOther.m_type;
			m_pFunction = rOther.m_pFunction;
			// Function and page are shared references with the source filter.
			m_pPage = rOther.m_pPage;
		}

		/// <summary>
		/// Constructor for ConnectionsFilter
		/// </summary>
		public ConnectionsFilter()
		{
		}

		/// <summary>
		/// Resets the filter
		/// </summary>
		public override void ResetFilter()
		{
			// Only the type is reset; the page, the function and the base property list stay set,
			// so their getters still return old values.
			m_type = FilterType.NotInitialized;
		}

		/// <summary>
		/// Used to filter by properties
		/// </summary>
		/// <param name="searchedPropList">
		/// Specifies the property list which is to be filtered for
		/// This parameter must be filled beforehand with required properties and values
		/// </param>
		public unsafe void SetFilteredPropertyList(ConnectionPropertyList searchedPropList)
		{
			if (searchedPropList == null)
			{
				throw new ArgumentNullException("searchedProperties", string.Format(NativeInterop.GetResourceString(112u), "searchedProperties"));
			}
			// The type changes before the native list is handed over.
			configFilterState(FilterType.Properties);
			setFilteredPropertyList(searchedPropList.getPropList());
		}

		internal FilterType getFilterType()
		{
			return m_type;
		}

		private void configFilterState(FilterType newType)
		{
			// Same kind keeps the type; a new kind after any other gives Mixed, e.g. Function then
			// Page gives Mixed.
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
