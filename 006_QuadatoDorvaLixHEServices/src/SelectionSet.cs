using System;
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.HEServices;


namespace Quadato.DorvaLix.HEServices
{
	/// <summary>
	///SelectionSet class
	/// </summary>
	public partial class SelectionSet
	{


		#region Declarations

		private Boolean m_bLockSelectionByDefault;
		private Boolean m_bLockProjectByDefault;
		private Int32[] _arrTypesIDs;

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor of the SelectionSet class
		/// </summary>
		public SelectionSet()
		{
			// By default the selection is locked and the project is not.
			m_bLockSelectionByDefault = true;
			m_bLockProjectByDefault = false;
			// Null means that no object-type filter has been set.
			_arrTypesIDs = null;
		}
		#endregion


		#region Properties


		/// <summary>
		/// Returns the selected project
		/// </summary>
		public Project[] SelectedProjects
		{
			get
			{
				Project oP;
				List<Project> l = new List<Project>();

				// Passing true starts the enumeration and passing false continues it. The loop
				// ends at the first null, so no selection gives an empty array, not null.
				oP = GetSelectedProjects(true);

				if(oP!=null)
				{
					do
					{
						l.Add(oP);
						oP = GetSelectedProjects(false);
					}
					while(oP != null);

				}
				return l.ToArray();
			}
		}


		/// <summary>
		/// Returns the selection
		/// </summary>
		public StorableObject[] Selection
		{
			get { return getSelectionInternal(false); }
		}


		/// <summary>
		/// Returns the selectoin, including all substorables
		/// </summary>
		public StorableObject[] SelectionRecursive
		{
			get { return getSelectionInternal(true); }
		}


		/// <summary>
		/// Determines whether or not the selection will be locked by default
		/// </summary>
		public Boolean LockSelectionByDefault
		{
		 get { return m_bLockSelectionByDefault; }
		 set { m_bLockSelectionByDefault = value; }
		}

		/// <summary>
		/// Determines whether or not the selected project will be locked by default
		/// </summary>
		public Boolean LockProjectByDefault
		{
		 get { return m_bLockProjectByDefault; }
		 set { m_bLockProjectByDefault = value; }
		}
		#endregion




		/// <summary>
		/// Stores the reference to the array without copying it, and returns this so calls can be
		/// chained.
		/// </summary>
		public SelectionSet _setObjectTypes(Int32[] arrTypeIDs)
		{
   _arrTypesIDs = arrTypeIDs;
			return this;
		}




	}
}
