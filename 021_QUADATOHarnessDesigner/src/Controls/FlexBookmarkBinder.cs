/*
 * Shows a BookmarkList in a grid, one row per BookmarkItem, with a category icon column and a
 * part-name column. SetColumns creates both columns and a gray style and stores their indexes;
 * SetRowData relies on those indexes, so SetColumns must run first. A row turns gray when no
 * library provider exists or, with library resolution on, when the bookmark's library path differs
 * from the active connection or its part can't be found. Sorting uses a text-and-number comparer
 * for names and the image tag for types.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using System.Drawing;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Sorting;

namespace QUADATO.Harness.Designer.Controls
{
    public class FlexBookmarkBinder : FlexBinderRowUpdatableInc<BookmarkList, BookmarkItem>
    {
        /// <summary>
        /// BeforeSortGridHandler matches these column names to choose a comparer.
        /// </summary>
        private const string ColName_Type = "Type";
        private const string ColName_PartName = "Partname";

        private int _typeCol;
        private int _nameCol;

        private CellStyle _gray;

        /// <summary>
        /// Set true by the constructor and not changed here; while true, every row triggers a
        /// library lookup.
        /// </summary>
        private bool _resolveLibrary;

        public FlexBookmarkBinder()
        {
            this._resolveLibrary = true;
        }

        protected override void SetRowData(BookmarkItem data, C1.Win.C1FlexGrid.Row R, RowData<BookmarkItem> RD)
        {
            //Image
            R[this._typeCol] = string.Empty;

            Image image = LibEntityFactory.GetImageByCategory16(data.Category);
            // The category name in the tag is the key ImageTagComparer sorts the type column by.
            image.Tag = data.Category.ToString();
            this._grid.SetCellImage(R.Index, 0, image);

            // A part "Clamp" is shown as "Clamp [v]", where v is the text GetVersionString returns
            // for the bookmark's version.
            R[this._nameCol] = data.Partname + " [" + Utils.GetVersionString(data.Version) + "]";
            // The provider check comes first and short-circuits, so Provider is only read when a
            // provider exists.
            if (!LibrarySystem.LibraryProviderExists || (this._resolveLibrary && ((LibrarySystem.Provider.ActiveConnection.Path != data.LibraryPath) || (LibrarySystem.Provider.GetPart(data.ToGV()) == null))))
            {
                R.Style = this._gray;
            }
        }

        protected override RowData<BookmarkItem> CreateNewRowData(BookmarkItem D)
        {
            return new RowData<BookmarkItem>(D, 0);
        }

        /// <summary>
        /// Other columns get a null comparer. An exception skips the line that sets Handled, so the
        /// grid's own sort then applies.
        /// </summary>
        protected override void BeforeSortGridHandler(SortColEventArgs e)
        {
            try
            {
                System.Collections.IComparer comparer = null;

                if (this._grid.Cols[e.Col].Name == ColName_PartName) 
                {
                    comparer = new FlexGridComparerStringWrapper 
                    {
                        Comparer = QUADATO.Harness.Common.StringComparer.StringComparer.TextDoubleComparer(System.Threading.Thread.CurrentThread.CurrentCulture, false, true, true),
                        Column = e.Col,
                        Ascending = e.Order == SortFlags.Ascending
                    };
                }
                else if (this._grid.Cols[e.Col].Name == ColName_Type)
                {
                    comparer = new ImageTagComparer(e.Order == SortFlags.Ascending, e.Col);
                }

                this.SortRowsInternal(comparer);

                e.Handled = true;
            }
            catch { }
        }

        /// <summary>
        /// The type column is fixed at 20 px; the name column fits its content, and ExtendLastCol
        /// stretches it to the edge.
        /// </summary>
        public override void AutosizeGrid()
        {
            this._grid.Cols[this._typeCol].Width = 20;

            this._grid.AutoSizeCol(this._nameCol);
        }

        protected override string GetSortingIdentifier()
        {
            return this.ToString();
        }

        /// <summary>
        /// The style and both columns must exist before the sort flags are copied from AllowSorting
        /// and before base setup runs.
        /// </summary>
        protected override void SetColumns()
        {
            this._gray = this._grid.Styles.Add("__gray");
            this._gray.ForeColor = SystemColors.GrayText;

            Column Col = this._grid.Cols.Add();
            Col.Name = ColName_Type;
            Col.Caption = "";
            Col.DataType = typeof(string);
            Col.AllowEditing = false;
            Col.Width = 20;
            Col.AllowResizing = false;
            Col.AllowSorting = true;
            this._typeCol = Col.Index;

            Col = this._grid.Cols.Add();
            Col.Name = ColName_PartName;
            Col.Caption = Singleton<LRS>.Instance["PartName", "PartName"];
            Col.AllowEditing = false;
            Col.AllowResizing = false;
            Col.AllowSorting = true;
            this._nameCol = Col.Index;

            this._grid.ExtendLastCol = true;

            this.CopySortingFlagsFromColumnsAllowSortingAttribute();

            base.SetColumns();
        }

    }
}
