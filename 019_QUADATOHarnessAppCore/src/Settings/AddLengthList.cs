/*
 * Holds the global add-on length entries as a plain list that the grid binder edits. Delete
 * removes an entry and raises DataChangedFromGrid so the binder can report the change.
 * AddEmptyItem appends a (0, 0) entry and raises nothing.
 */
using static QUADATO.Harness.Core.Settings.DesignerSettings;
using System;
using System.Collections.Generic;

using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore.Settings
{
	public class AddLengthList : List<GlobalAddOnLength>, IUpdatableReportable<GlobalAddOnLength>
	{
		public void Delete(GlobalAddOnLength what)
		{
			this.Remove(what);
			OnDataChangedFromGrid();
		}

		public GlobalAddOnLength AddEmptyItem()
		{
			GlobalAddOnLength emptyData = new GlobalAddOnLength(0,0);
			this.Add(emptyData);
			return emptyData;
		}

		/// <summary>
		/// Exposes the list itself, not a copy.
		/// </summary>
		public IEnumerable<GlobalAddOnLength> Iterator
		{
			get { return this; }
		}

		public event EventHandler DataChangedFromGrid;
		public event EventHandler DataChanged;

		public void OnDataChangedFromGrid()
		{
			if (this.DataChangedFromGrid != null)
			{
				this.DataChangedFromGrid(this, new EventArgs());
			}
		}

		public void OnDataChange()
		{
			if (this.DataChanged != null)
			{
				this.DataChanged(this, new EventArgs());
			}
		}
	}
}
