/*
 * Adds a checkbox column to the ranked list and writes checkbox edits back to each item's Checked
 * value.
 */
namespace QUADATO.Harness.AppCore.StudioCommon.Binders
{
    using C1.Win.C1FlexGrid;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Primitives.Grids;

    public class FlexBinderRankableBool<TDataTyp> : FlexBinderRankable<TDataTyp> where TDataTyp : class, IObjBool
    {
        private int _checkCol;
        /// <summary>
        /// Added before base.SetColumns, so the checkbox sits to the left of Name.
        /// </summary>
        protected override void SetColumns()
        {
            var newcol = this._grid.Cols.Add();
            newcol.Name = "Checked";
            newcol.Caption = "";
            newcol.DataType = typeof(bool);

            newcol.AllowEditing = true;
            newcol.Width = 30;
            newcol.AllowResizing = false;

            this._checkCol = newcol.Index;

            base.SetColumns();
        }

        protected override void SetRowData(TDataTyp data, Row R, RowData<TDataTyp> RD)
        {
            base.SetRowData(data, R, RD);
            R[this._checkCol] = data.Checked;
        }

        protected override bool UpdateValue(TDataTyp data, string columnName, object value, int row, int col)
        {
            // Edits to any other column are ignored, and the method still returns true.
            if (columnName == "Checked")
            {
                data.Checked = (bool)value;                
            }
            return true;
        }
    }
}
