/*
 * Shows a grid that maps each column an import needs to a column of the loaded DataTable. SetUp
 * creates one grid column per needed column and an editable mapping row that holds the chosen
 * source ordinal. A DataMap displays that ordinal as the column name, and -1 as "---". Read-only
 * preview rows below it show the mapped data. Editing the mapping row after SetUp refills that
 * column's preview through OnAfterEdit. GetDataColsOrder reads the ordinals back as an array, in
 * the same form SetUp accepts as preorder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.AppCore.Import
{
    public class flexColMap : FlexFlexGrid
    {
        #region Public methods

        /// <summary>
        /// Rebuilds the grid on every call, keeping only the fixed columns and the mapping row.
        /// __Loaded is set at the end, so OnAfterEdit does nothing before the first SetUp
        /// completes.
        /// </summary>
        public void SetUp(ImportMapping im, Int32[] preorder)
        {
            var coldisp = new Dictionary<Int32, String>();
            _data = im.Data;

            Cols.Count = Cols.Fixed;
            Rows.Count = Rows.Fixed + 1;

            foreach (DataColumn col in _data.Columns)
            {
                coldisp[col.Ordinal] = col.ColumnName;
            }

            // -1 means no source column and is shown as "---".
            coldisp[-1] = "---";

            var rw = Rows[Rows.Fixed];
            rw.Style = Styles["info_col"];
            rw.AllowEditing = true;
            rw.DataType = typeof(System.Int32);
            BeginUpdate();

            var itr = 0;
            var l = new List<String>(im.GetNeededCols());
            if (preorder != null)
            {
                // A preorder whose length differs from the needed column count is kept only if it
                // has 13 or 17 entries, and is padded with -1. For example, 13 entries with 15
                // needed columns gains two -1 entries. Any other length that does not match is
                // dropped, and the default order is used.
                if (l.Count != preorder.Length)
                {
                    if (preorder.Length == 13 || preorder.Length == 17)
                    {
                        var dd = l.Count - preorder.Length;
                        var dl = new List<int>(preorder);
                        for (int i = 0; i < dd; i++)
                        {
                            dl.Add(-1);
                        }
                        preorder = dl.ToArray();
                    }
                    else
                    {
                        preorder = null;
                    }
                }
            }

            foreach (String s in l)
            {
                var nc = Cols.Add();
                nc.Name = s;
                nc.Caption = s;
                // By default the n-th needed column maps to the n-th data column. With 5 needed
                // columns and 3 data columns, the mapping is 0, 1, 2, -1, -1.
                if (preorder == null)
                {
                    if (itr < _data.Columns.Count)
                        rw[itr + Rows.Fixed] = _data.Columns[itr].Ordinal;
                    else
                        rw[itr + Rows.Fixed] = -1;
                }
                else
                {
                    rw[itr + Rows.Fixed] = preorder[itr];
                }
                itr++;
            }

            rw.DataMap = coldisp;

            foreach (DataRow drow in _data.Rows)
            {
                rw = Rows.Add();
                if (preorder == null)
                {
                    // Copies data columns by position and skips any that exceed the grid's
                    // columns, then blanks grid columns that have no data column.
                    for (int i = 0; i < _data.Columns.Count; i++)
                    {
                        if (i + Cols.Fixed < Cols.Count)
                            rw[Cols.Fixed + i] = drow[i];
                    }

                    for (int i = _data.Columns.Count; i < Cols.Count - Cols.Fixed; i++)
                    {
                        rw[Cols.Fixed + i] = "";
                    }
                }
                else
                {
                    // Fills each grid column from the data column its preorder entry names; a
                    // negative or out-of-range entry shows blank.
                    var ord = Cols.Fixed;
                    foreach (var pr in preorder)
                    {
                        if (ord < Cols.Count)
                        {
                            if (pr < 0 || pr >= _data.Columns.Count)
                                rw[ord] = "";
                            else
                                rw[ord] = drow[pr];
                        }
                        ++ord;
                    }
                }
                // Preview rows are read-only strings; only the mapping row can be edited.
                rw.AllowEditing = false;
                rw.DataType = typeof(String);
            }

            AutoSizeCols();
            EndUpdate();
            __Loaded = true;
        }

        /// <summary>
        /// Yields the preorder entries as given, or 0 up to the column count minus one when
        /// preorder is null.
        /// </summary>
        IEnumerable<int> GetIterator(DataTable data, IEnumerable<int> preorder)
        {
            if (preorder != null)
            {
                foreach (var vKey in preorder)
                {
                    yield return vKey;
                }
            }
            else
            {
                for (int i = 0; i < data.Columns.Count; i++)
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Returns one entry per non-fixed column. An empty mapping cell reads as -1; any other
        /// value must be an Int32 for the cast to succeed.
        /// </summary>
        public Int32[] GetDataColsOrder()
        {
            var r = new Int32[Cols.Count - Cols.Fixed];
            var rw = Rows[Rows.Fixed];
            for (int i = Cols.Fixed; i < Cols.Count; i++)
            {
                if (rw[i] == null)
                {
                    r[i - Cols.Fixed] = -1;
                }
                else
                {
                    r[i - Cols.Fixed] = (Int32)rw[i];
                }
            }

            return r;
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Acts only after SetUp and only on the mapping row. Reads the new ordinal (null counts as
        /// -1) and rewrites that column in every preview row in DataTable order, leaving cells
        /// blank for -1.
        /// </summary>
        protected override void OnAfterEdit(C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            base.OnAfterEdit(e);
            if (e.Cancel) return;
            if (__Loaded == false) return;
            if (e.Row != Rows.Fixed) return;
            var col = e.Col;
            var cell = base[Row, Col];
            var val = cell == null ? -1 : (Int32)cell;
            var rw = Rows.Fixed + 1;
            BeginUpdate();

            foreach (DataRow dr in _data.Rows)
            {
                base[rw++, col] = val == -1 ? "" : dr[val];
            }


            EndUpdate();
        }

        #endregion

        #region Private members

        /// <summary>
        /// Source table from the last SetUp; OnAfterEdit reads preview values from it by ordinal.
        /// </summary>
        private DataTable _data;
        /// <summary>
        /// False until SetUp finishes, so mapping edits are ignored before then.
        /// </summary>
        private Boolean __Loaded = false;

        #endregion
    }
}
