// A FlexBinding whose items form a tree (020's IGridTreeSupportWithCollapse: level, icon, collapsed or not): each row
// is an outline node of its item's level in the first column, with the item's icon; items that ask for it start
// collapsed. The owner may draw cells and decide per item and column whether a cell may be edited.
using System;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.Primitives.Grids.FlexGrid.Binding
{
    public class FlexGridBindingTreeSupport<T> : FlexBinding<T> where T : class, IGridTreeSupportWithCollapse
    {
        /// <summary>The bound grid as the tree grid it is (null when another grid is bound).</summary>
        public FlexFlexGridTreeSupport GridWithTreeview => Grid as FlexFlexGridTreeSupport;

        /// <summary>Draws a cell of the item (column name given); the grid draws it itself when this leaves it.</summary>
        public Action<T, string, OwnerDrawCellEventArgs> OnOwnerDrawCell { get; set; }

        /// <summary>Whether the cell of the item (column name given) may be edited.</summary>
        public Func<T, string, bool> OnValidateEdit { get; set; }

        protected override void OnGridBound()
        {
            Grid.Tree.Column = 0;
            Grid.DrawMode = DrawModeEnum.OwnerDraw;
            Grid.OwnerDrawCell += Grid_OwnerDrawCell;
            Grid.BeforeEdit += Grid_BeforeEdit;
        }

        protected override void UnhookGrid()
        {
            if (Grid != null)
            {
                Grid.OwnerDrawCell -= Grid_OwnerDrawCell;
                Grid.BeforeEdit -= Grid_BeforeEdit;
            }
            base.UnhookGrid();
        }

        protected override void FillRow(int row, T item)
        {
            base.FillRow(row, item);
            Row r = Grid.Rows[row];
            r.Visible = true;
            r.IsNode = true;
            r.Node.Level = item.Level;
            r.Node.Image = item.Icon;
        }

        /// <summary>Collapses the items that ask for it, deepest rows first so that each parent's state is set last.</summary>
        protected override void OnRowsLoaded()
        {
            // rows of an earlier load may still be folded
            for (int i = Grid.Rows.Fixed; i < Grid.Rows.Count; i++)
                if (Grid.Rows[i].Node.Collapsed) Grid.Rows[i].Node.Collapsed = false;
            for (int i = Grid.Rows.Count - 1; i >= Grid.Rows.Fixed; i--)
            {
                T item = GetRowData(i);
                if (item != null && item.ShouldCollapse && Grid.Rows[i].Node.Nodes.Length > 0) Grid.Rows[i].Node.Collapsed = true;
            }
            Grid.RedrawAllRowsAlternationStyle();
        }

        private void Grid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            T item = GetRowData(e.Row);
            if (item != null && OnOwnerDrawCell != null && e.Col >= 0 && e.Col < Grid.Cols.Count) OnOwnerDrawCell(item, Grid.Cols[e.Col].Name, e);
        }

        private void Grid_BeforeEdit(object sender, RowColEventArgs e)
        {
            T item = GetRowData(e.Row);
            if (item != null && OnValidateEdit != null && !OnValidateEdit(item, Grid.Cols[e.Col].Name)) e.Cancel = true;
        }
    }
}
