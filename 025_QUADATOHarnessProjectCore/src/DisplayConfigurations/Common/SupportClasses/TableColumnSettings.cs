/*
 * Stores nailboard table columns as an ordered list of entries holding column name, visibility and
 * a sort marker. InitFromTableColumns builds the list from TableColumns with sorting cleared,
 * MoveTo reorders it, and Clone copies every entry. GetVisibleColumns and SortOrder derive the
 * translated visible headers and the table's sort direction from the current entries.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using System;
using System.Collections.Generic;
using System.Linq;
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses
{
    [SerializedClass("NBTableColumnSettings")]
	public class TableColumnSettings : List<StringBoolStringTriple>, IUpdatableReportable<StringBoolStringTriple>, IReportable<StringBoolStringTriple>, IReordableReportable<StringBoolStringTriple>
	{
		
		public event EventHandler DataChanged;

		public TableColumnSettings()
		{
		}

		public TableColumnSettings(TableColumns tableColumns)
		{
			InitFromTableColumns(tableColumns);
		}

		public void MoveTo(int index, StringBoolStringTriple what)
		{
			Remove(what);
			Insert(index, what);
		}

        public IEnumerable<StringBoolStringTriple> Iterator => this;
        
        public void OnDataChange()
        {
            DataChanged?.Invoke(this, new EventArgs());
        }

		public TableColumnSettings Clone()
		{
			TableColumnSettings ret = new TableColumnSettings();
			foreach (StringBoolStringTriple row in Iterator)
			{
				ret.Add(new StringBoolStringTriple(row));
			}
			return ret;
		}

		/// <summary>
		/// Replaces every entry; each column keeps its name and visibility, and all start with
		/// SORT_NONE.
		/// </summary>
		public void InitFromTableColumns(TableColumns tableColumns)
		{
			Clear();
			tableColumns.ForEach(delegate(TableColumnSetting tcs)
			{
				Add(new StringBoolStringTriple(tcs.Name, tcs.Visible, StringBoolStringTriple.SORT_NONE));
			});
		}

		public void Delete(StringBoolStringTriple what)
		{
		}

		public StringBoolStringTriple AddEmptyItem()
		{
			return null;
		}

		/// <summary>
		/// Only entries with Value true are kept, in list order; each header is looked up in the
		/// Nailboard user translation under the column text with X appended.
		/// </summary>
		public string[] GetVisibleColumns()
		{
			return (from i in this
				where i.Value
				select Singleton<UserTranslation>.Instance["Nailboard", i.Text + "X"]).ToArray();
		}

		/// <summary>
		/// The first entry whose marker is not SORT_NONE decides. SORT_ASCENDING gives Ascending,
		/// any other non-none marker gives Descending, and no such entry gives NotSorted.
		/// </summary>
		public SortedOrder SortOrder
		{
			get
			{
				StringBoolStringTriple first = this.FirstOrDefault((StringBoolStringTriple colSetts) => colSetts.Value2 != StringBoolStringTriple.SORT_NONE);
				if (first == null)
				{
					return SortedOrder.NotSorted;
				}
				if (!(first.Value2 == StringBoolStringTriple.SORT_ASCENDING))
				{
					return SortedOrder.Descending;
				}
				return SortedOrder.Ascending;
			}
		}
	}
}
