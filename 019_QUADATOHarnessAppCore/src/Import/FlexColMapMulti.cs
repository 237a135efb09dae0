/*
 * Grid for mapping the columns a multi-mapping import needs to columns of its DataTable. It works
 * the same way as the single-mapping grid, except that it does not auto-size columns and it reads
 * edited mapping cells leniently. SetUp fills a mapping row of source ordinals (displayed by name,
 * -1 as "---") and read-only preview rows. OnAfterEdit refreshes one preview column when its
 * ordinal changes. GetDataColsOrder returns the ordinals in the form SetUp accepts as preorder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.AppCore.Import
{
    public class FlexColMapMulti : FlexFlexGrid
    {
        #region Public methods

        /// <summary>
        /// Resets the grid to its fixed columns plus the mapping row, then rebuilds it. __Loaded is
        /// set last, so edit handling starts only after a complete SetUp.
        /// </summary>
        public void SetUp(ImportMultiMapping im, Int32[] preorder)
        {
            var coldisp = new Dictionary<Int32, String>();
            _data = im.Data;

            Cols.Count = Cols.Fixed;
            Rows.Count = Rows.Fixed + 1;

            foreach (DataColumn col in _data.Columns)
            {
                coldisp[col.Ordinal] = col.ColumnName;
            }

            // Ordinal -1 marks an unmapped column and is displayed as "---".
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
                // A preorder of the wrong length survives only if it has 13 or 17 entries, padded
                // with -1 up to the needed count. For example, 17 entries with 20 needed columns
                // gains three -1 entries. Other mismatched lengths fall back to the default order.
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
                // Default mapping is positional; with 4 needed columns and 2 data columns it gives
                // 0, 1, -1, -1.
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
                    // Copies data values by position within the grid's width, then blanks any grid
                    // columns beyond the data's column count.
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
                    // Each grid column takes the value of the data column its preorder entry
                    // points to; out-of-range or negative entries give blank.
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
                // Only the mapping row stays editable; preview rows become read-only strings.
                rw.AllowEditing = false;
                rw.DataType = typeof(String);
            }

            // Unlike the single-mapping grid, column widths are left as they are.
            EndUpdate();
            __Loaded = true;
        }

        /// <summary>
        /// Yields the preorder entries as given, or the indexes 0 through the column count minus
        /// one when preorder is null.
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
        /// Reads the mapping row into an array with one slot per non-fixed column; an empty cell
        /// gives -1.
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
        /// Refreshes the edited preview column after SetUp, only for edits in the mapping row. A
        /// cell that is null or not an Int32 counts as -1, which blanks every preview cell in that
        /// column.
        /// </summary>
        protected override void OnAfterEdit(C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            base.OnAfterEdit(e);
            if (e.Cancel) return;
            if (__Loaded == false) return;
            if (e.Row != Rows.Fixed) return;
            var col = e.Col;
            var val = base[Row, Col] as Int32? ?? -1;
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
        /// Table loaded by the last SetUp, indexed by ordinal when previews are refreshed.
        /// </summary>
        private DataTable _data;
        /// <summary>
        /// Stays false until SetUp completes; OnAfterEdit returns early while it is false.
        /// </summary>
        private Boolean __Loaded = false;

        #endregion
    }
}
