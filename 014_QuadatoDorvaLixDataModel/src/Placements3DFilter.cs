/*
 * Filters 3D placements by installation space, parent placement, function category and a property
 * list, plus a recursion flag that is not counted as a condition. Each setter records its kind of
 * condition through configFilterState. That method reads and writes the filter type kept in
 * StorableObjectsFilter through getFilterType and setFilterType. The base setters and these
 * setters therefore share one type, and it becomes Mixed once two different kinds are set.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel.E3D;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public class Placements3DFilter : StorableObjectsFilter
	{
		private InstallationSpace m_pInstallationSpace;

		private Placement3D m_pParent;

		private bool m_bRecursive;

		private Function.Enums.Category m_funcCat;

		public Placements3DFilter()
		{
			m_bRecursive = true;
			m_funcCat = Function.Enums.Category.Invalid;
		}

		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		public InstallationSpace InstallationSpace
		{
			get
			{
				return m_pInstallationSpace;
			}
			set
			{
				if ((object)value == null)
				{
					throw new ArgumentNullException("p", string.Format(NativeInterop.GetResourceString(112u), "p"));
				}
				m_pInstallationSpace = value;
				// Because the space is also stored as the parent, Parent returns it, and both
				// setters record the same Parent kind.
				m_pParent = value;
				configFilterState(FilterType.Parent);
			}
		}

		public Placement3D Parent
		{
			get
			{
				return m_pParent;
			}
			set
			{
				m_pParent = value;
				configFilterState(FilterType.Parent);
			}
		}

		public bool Recursive
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bRecursive;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_bRecursive = value;
			}
		}

		/// <summary>
		/// Used to filter by properties
		/// </summary>
		/// <param name="searchedPropList">specifies the property list which is tu be filtered for</param>
		public unsafe void SetFilteredPropertyList(Placement3DPropertyList searchedPropList)
		{
			if (searchedPropList == null)
			{
				throw new ArgumentNullException("searchedProperties", string.Format(NativeInterop.GetResourceString(112u), "searchedProperties"));
			}
			// Here the list is handed over before the type is updated, which is the reverse of the
			// order in the sibling filters.
			setFilteredPropertyList(searchedPropList.getPropList());
			configFilterState(FilterType.Properties);
		}

		public Function.Enums.Category Category
		{
			get
			{
				return m_funcCat;
			}
			set
			{
				m_funcCat = value;
				configFilterState(FilterType.Category);
			}
		}

		private protected virtual void configFilterState(FilterType newType)
		{
			FilterType currentType = getFilterType();
			// Example: from NotInitialized, setting Parent gives Parent, and setting Parent again
			// keeps Parent. Setting Category after that gives Mixed, and every later call keeps
			// Mixed.
			if (currentType != newType)
			{
				if (currentType == FilterType.NotInitialized)
				{
					setFilterType(newType);
				}
				else
				{
					setFilterType(FilterType.Mixed);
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
