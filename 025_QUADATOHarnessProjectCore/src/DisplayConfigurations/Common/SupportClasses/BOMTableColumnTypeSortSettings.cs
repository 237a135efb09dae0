/*
 * Holds per-column-type sort flags as an ordered list of bool-string-string entries that can be
 * displayed, reordered and reported. InitFromTableTypes fills it from a sorted dictionary with
 * every flag off, and Clone copies each entry into a new list.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using System;
using System.Collections.Generic;
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses
{
    [SerializedClass("SortingColumnSettings")]
	public class BOMTableColumnTypeSortSettings : List<BoolStringString>, IUpdatableReportable<BoolStringString>, IReportable<BoolStringString>, IReordableReportable<BoolStringString>
	{
		
		public event EventHandler DataChanged;

		public BOMTableColumnTypeSortSettings()
		{
		}

		public BOMTableColumnTypeSortSettings(SortedDictionary<string, string> typeNames)
		{
			InitFromTableTypes(typeNames);
		}

		/// <summary>
		/// Removes first, then inserts at index measured in the shortened list; an absent entry is
		/// just inserted.
		/// </summary>
		public void MoveTo(int index, BoolStringString what)
		{
			Remove(what);
			Insert(index, what);
		}

        public IEnumerable<BoolStringString> Iterator => this;
        
        public void OnDataChange()
        {
            DataChanged?.Invoke(this, new EventArgs());
        }

		public BOMTableColumnTypeSortSettings Clone()
		{
			BOMTableColumnTypeSortSettings ret = new BOMTableColumnTypeSortSettings();
			foreach (BoolStringString row in Iterator)
			{
				// New entries are built from the three values, so the clone does not share entry
				// objects.
				ret.Add(new BoolStringString(row.BoolValue, row.String1Value, row.String2Value));
			}
			return ret;
		}

		/// <summary>
		/// Clears, then adds one entry per dictionary pair in key order: flag false, key as first
		/// string, value as second.
		/// </summary>
		public void InitFromTableTypes(SortedDictionary<string, string> typeName)
		{
			Clear();
			foreach (KeyValuePair<string, string> type in typeName)
			{
				Add(new BoolStringString(false, type.Key, type.Value));
			}
		}

		public void Delete(BoolStringString what)
		{
		}

		public BoolStringString AddEmptyItem()
		{
			return null;
		}

		public string[] GetVisibleColumns()
		{
			return new string[0];
		}
	}
}
