/*
 * Shows a ranked list in a single read-only Name column, using each item's display text. Four
 * button handlers move the selected row up, down, to the top or to the bottom. The item is moved
 * in the data source only if the source supports reordering, and the grid row is moved to match.
 */
namespace QUADATO.Harness.AppCore.StudioCommon.Binders
{
    using C1.Win.C1FlexGrid;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Primitives.Grids;
    using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
    using System;
    using System.Windows.Forms;

    public class FlexBinderRankable<T> : FlexBinderRowUpdatable<RankableFlexList<T>, T> where T : class, IGridDisplayable
    {
        protected int _nameCol;
        protected override RowData<T> CreateNewRowData(T D)
        {
            return new RowData<T>(D, 0);
        }

        protected override void SetColumns()
        {
            Column newcol = this._grid.Cols.Add();
            newcol.Name = "Name";
            newcol.Caption = Singleton<LRS>.Instance["Name", "Name"];
            newcol.DataType = typeof(string);
            newcol.AllowEditing = false;
            this._nameCol = newcol.Index;
            base.SetColumns();
        }

        public override void AutosizeGrid()
        {
            this._grid.AutoSizeCol(this._nameCol);
        }

        protected override string GetSortingIdentifier()
        {
            return this.ToString();
        }

        protected override void SetRowData(T data, Row R, RowData<T> RD)
        {
            R[this._nameCol] = data.GetDisplayedText();
        }

        /// <summary>
        /// idx is a zero-based position in the data list, not counting fixed rows. Out-of-range
        /// targets are ignored, so Up on the first row and Down on the last do nothing. For
        /// example, with one fixed row and grid row 3 selected, Up calls move(1), and the row ends
        /// up at grid row 2.
        /// </summary>
        protected void move(int idx)
        {
            if(idx < 0 || idx >= this.DataSource.Count)
            {
                return;
            }
            RowData<T> rd = (RowData<T>)this.Grid.Rows[this.Grid.Row].UserData;
            // If the data source cannot be reordered, neither the data nor the grid row moves.
            if(!(this.DataSource is Core.Interfaces.IReordableReportable<T> reordablecollection))
            {
                return;
            }
            reordablecollection.MoveTo(idx, rd.Data);

            // The grid row is moved after the data, using idx plus the number of fixed rows, so
            // the grid order stays in step with the list.
            this.Grid.Rows.Move(this.Grid.Row, idx + this.Grid.Rows.Fixed);
        }

        public void btnUp_Click(object sender, EventArgs e)
        {
            this.move(this.Grid.Row - this.Grid.Rows.Fixed - 1);
        }

        public void btnDown_Click(object sender, EventArgs e)
        {
            this.move(this.Grid.Row - this.Grid.Rows.Fixed + 1);
        }

        public void btnBottom_Click(object sender, EventArgs e)
        {
            this.move(this.DataSource.Count - 1);
        }

        public void btnTop_Click(object sender, EventArgs e)
        {
            this.move(0);
        }
    }
}
