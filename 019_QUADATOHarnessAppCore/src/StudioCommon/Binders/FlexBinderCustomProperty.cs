/*
 * Extends the property grid so the Name column offers a drop-down of known user custom property
 * names. Each name is formatted as "name [localized unit class]", which is the form
 * FlexBinderProperty parses on a name edit. SetUpCustomPropsString gathers these names from the
 * current project, its documents, the global definition array and occurrence names. It uses _grid
 * and _nameColIndex, so it must run after SetColumns. Sorting is replaced by a text-number
 * comparer, and the combo editor lets the user type names that are not in the list.
 */
namespace QUADATO.Harness.AppCore.StudioCommon.Binders
{
    using C1.Win.C1FlexGrid;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Common.StringComparer;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Settings;
    using QUADATO.Harness.Primitives.Grids.FlexGrid;
    using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
    using QUADATO.Harness.Primitives.Grids.FlexGrid.Sorting;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class FlexBinderCustomProperty : FlexBinderProperty
    {
        protected FlexGridComparerStringWrapper _comparerWrapper;
        protected System.Collections.Generic.IComparer<string> _comparerTextNumseq;


        /// <summary>
        /// Turns each row into its cell texts joined by " | ", writing "null" for empty cells. For
        /// example, cells "A", null and "3" give "A | null | 3". The Remove call trims the last
        /// separator.
        /// </summary>
        private static string[] GridToString(FlexFlexGrid Grid)
        {
            string[] result = new string[Grid.Rows.Count];
            StringBuilder sb = new StringBuilder();
            for (int r = 0; r < result.Length; r++)
            {
                sb.Clear();
                for (int c = 0; c < Grid.Cols.Count; c++)
                {
                    sb.Append(Grid.Rows[r][c] != null ? Grid.Rows[r][c].ToString() : "null").Append(" | ");
                }

                sb.Remove(sb.Length - 3, 3);
                result[r] = sb.ToString();
            }

            return result;
        }

        public FlexBinderCustomProperty()
        {
            // A single comparer instance is kept. BeforeSortGridHandler uses it for column sorts.
            this._comparerTextNumseq = QUADATO.Harness.Common.StringComparer.StringComparer.TextNumberComparer_Default();
            this._comparerWrapper = new FlexGridComparerStringWrapper
            {
                Comparer = this._comparerTextNumseq
            };

            this.SortAfterLoad = false;
        }

        public void SetUpCustomPropsString()
        {
            // In UI test mode, the name list is left empty and no names are collected.
            if (Settings.Common.UITest)
            {
                this._grid.Cols[this._nameColIndex].ComboList = string.Empty;
                return;
            }

            StringBuilder sb = new StringBuilder();

            CustomPropNames.Reset();

            if (FlexProject.CurrentProject != null)
            {
                foreach (Property p in FlexProject.CurrentProject.CommonProps.CustomProps)
                {
                    // Only definitions flagged USER are offered. The same check is applied to
                    // project, document and global definitions.
                    if (p.PropDef.Type.HasFlag(PROP_TYPE.USER))
                    {
                        CustomPropNames.Instance.AddIfNeeded(this.FormatProp(p.PropDef));
                    }
                }

                foreach (IFlexStudioDocument doc in FlexProject.CurrentProject.GetAllDocuments<IFlexStudioDocument>())
                {
                    foreach (Property p in doc.CommonProps.CustomProps)
                    {
                        if (p.PropDef.Type.HasFlag(PROP_TYPE.USER))
                        {
                            CustomPropNames.Instance.AddIfNeeded(this.FormatProp(p.PropDef));
                        }
                    }
                }
            }

            // In the HLibrary application, the global definitions are loaded before they are read.
            if (ApplicationInfo.ApplicationName == "HLibrary")
            {
                PropDefArray.Instance.Load();
            }

            foreach (PropDef p in PropDefArray.Instance.Values)
            {
                if (p.Type.HasFlag(PROP_TYPE.USER))
                {
                    CustomPropNames.Instance.AddIfNeeded(this.FormatProp(p));
                }
            }

            // Occurrence names are added unchanged, not passed through FormatProp.
            foreach (var item in BaseOccurrence.CustomPropsNames)
            {
                CustomPropNames.Instance.AddIfNeeded(item);
            }

            // Names are sorted, empty names are skipped, and the rest are joined with '|'. For
            // example, "Len [A]" and "Mass [B]" become "Len [A]|Mass [B]". The trailing pipe is
            // then removed.
            CustomPropNames.Instance.Sort();
            foreach (var name in CustomPropNames.Instance)
            {
                if (name != string.Empty)
                {
                    sb.Append(name + "|");
                }
            }

            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }

            this._grid.Cols[this._nameColIndex].ComboList = sb.ToString();
        }

        protected override void SetColumns()
        {
            base.SetColumns();

            if (this._grid != null)
            {
                // One flag per non-fixed column, all set to true, so every data column can be
                // sorted.
                this._allowSortingOnColumns = new bool[this._grid.Cols.Count - this._grid.Cols.Fixed];
                for (int idx = 0, len = this._allowSortingOnColumns.Length; idx < len; ++idx)
                {
                    this._allowSortingOnColumns[idx] = true;
                }
            }
        }

        protected override void BeforeSortGridHandler(SortColEventArgs e)
        {
            try
            {
                // Sorts the grid data with the text-number comparer. Handled is set only if
                // sortData returns normally.
                new FlexGridSorter(this._grid, this._comparerTextNumseq)
                    .sortData(e.Col, e.Order == SortFlags.Ascending
                                   ? System.ComponentModel.ListSortDirection.Ascending
                                   : System.ComponentModel.ListSortDirection.Descending);

                // If the sorter throws, the exception is swallowed and Handled stays unset.
                e.Handled = true;
            }
            catch (Exception)
            {
            }
        }

        public override void Dispose()
        {
            // Removes the handler that SetupGridEvents added.
            this._grid.SetupEditor -= this.Grid_SetupEditor;
            base.Dispose();
        }



        protected override void SetupGridEvents()
        {
            base.SetupGridEvents();

            this._grid.SetupEditor += this.Grid_SetupEditor;
            // Pressing Enter moves to the next cell across, not down.
            this._grid.KeyActionEnter = KeyActionEnum.MoveAcross;
        }

        /// <summary>
        /// The body is empty, so this binder never auto-sizes columns. This includes the
        /// AutosizeGrid call made in FlexBinderProperty.SetColumns.
        /// </summary>
        public override void AutosizeGrid()
        {
        }

        private string FormatProp(PropDef pd)
        {
            // For example, a definition named "Span" whose unit class localizes to "X" gives "Span
            // [X]". ResolveUnitType splits that text back apart on '['.
            return pd.Name + " [" + Singleton<LRS>.Instance.GetEnum<UNIT_CLASS>("Library", pd.Unit_Class) + "]";
        }

        private void Grid_SetupEditor(object sender, RowColEventArgs e)
        {
            if (this._grid.Editor is System.Windows.Forms.ComboBox cb)
            {
                // DropDown makes the combo editable, so a name outside the list can be typed in.
                cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            }
        }
    }
}
