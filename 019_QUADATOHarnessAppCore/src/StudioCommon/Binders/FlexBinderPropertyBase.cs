/*
 * Abstract base for two-column property grids. Subclasses supply GetPropertyFromRow and set
 * _nameColIndex and _valueColIndex. The grid is switched to owner draw, which lets
 * Grid_OwnerDrawCell add the unit-type marker and paint color swatches and names.
 * Grid_RowColChange sets the selected row's editor or data type to match the property whenever the
 * current cell changes.
 */
namespace QUADATO.Harness.AppCore.StudioCommon.Binders
{
    using System.Drawing;
    using C1.Win.C1FlexGrid;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.Primitives.Grids;
    using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
    using QUADATO.Harness.Primitives.Grids.FlexGrid.Editors;

    public abstract class FlexBinderPropertyBase<T> : FlexBinderRowUpdatable<Core.Interfaces.IUpdatableReportable<T>, T>
        where T : class
    {
        protected int _nameColIndex;

        protected int _valueColIndex;

        protected bool _displayMarker;

        protected abstract Property GetPropertyFromRow(int row);

        private bool _setShortDate;

        /// <summary>
        /// Read by subclasses to decide whether to turn on ValueHolder.ParseDateShortForm around
        /// parses.
        /// </summary>
        public bool SetShortDate
        {
            get => this._setShortDate;
            set => this._setShortDate = value;
        }

        public override void Dispose()
        {
            // Removes the two handlers that SetupGridEvents added.
            if (this._grid != null)
            {
                this._grid.OwnerDrawCell -= Grid_OwnerDrawCell;
                this._grid.RowColChange -= Grid_RowColChange;
            }

            base.Dispose();
        }

        protected override void SetupGridEvents()
        {
            base.SetupGridEvents();
            // Owner draw mode is needed for OwnerDrawCell to be raised.
            this._grid.DrawMode = DrawModeEnum.OwnerDraw;
            this._grid.OwnerDrawCell += this.Grid_OwnerDrawCell;
            this._grid.RowColChange +=  this.Grid_RowColChange;
        }

        private void Grid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Fixed header rows are drawn by the grid as usual.
            if (e.Row < this._grid.Rows.Fixed)
            {
                return;
            }
            var property = this.GetPropertyFromRow(e.Row);
            if (property == null)
            {
                return;
            }
            if(e.Col == this._nameColIndex && this._displayMarker && property.IsUnitType)
            {
                e.Image = Properties.Resources.gridok;
                e.Style.ImageAlign = ImageAlignEnum.RightCenter;
            }
            if (e.Col == this._valueColIndex)
            {
                if (property.PropDef.DataType == typeof(FlexColor))
                {
                    // Paints a 15×15 swatch of the property's color onto a 16×16 bitmap. The cell
                    // text is replaced with the color's name.
                    Bitmap b = new Bitmap(16, 16);
                    Graphics g = Graphics.FromImage(b);
                    FlexColor color = (FlexColor)property;
                    SolidBrush br = new SolidBrush(color);
                    g.FillRectangle(br, 0, 0, 15, 15);
                    g.Dispose();
                    e.Image = b;
                    e.Style.ImageAlign = ImageAlignEnum.LeftCenter;
                    e.Text = QUADATO.Harness.Core.Utils.FlexColors.GetName(color);
                }
                else if(property.PropDef.DataType == typeof(bool))
                {
                    // Bool values show no text. Only the left alignment is set.
                    e.Text = "";
                    e.Style.ImageAlign = ImageAlignEnum.LeftCenter;
                }
                else
                {
                    e.Text = property.ValueString();
                }
            }
        }

        protected virtual void Grid_RowColChange(object sender, System.EventArgs e)
        {
            // A negative Row means no row is selected.
            if (this._grid.Row < 0)
                return;

            
            Row r = this._grid.Rows[this._grid.Row];
            // The editor is cleared on every move, so the color picker does not stay on a row once
            // the selection leaves its Value cell.
            r.Editor = null;
            if (this._grid.Col == this._valueColIndex)
            {
                var property = this.GetPropertyFromRow(this._grid.Row);
                if (property == null)
                {
                    return;
                }
                if (property.PropDef.DataType == typeof(FlexColor))
                {
                    // One ColorPickerFlexGrid instance is shared by every color row.
                    r.Editor = _col;
                }
                else if (property.IsUnitType)
                {
                    // Unit-typed values are edited as text, to match SetRowData, which stores them
                    // as strings.
                    r.DataType = typeof(string);
                }
                else
                {
                    r.DataType = property.PropDef.DataType;
                }
            }
        }

        ColorPickerFlexGrid _col = new ColorPickerFlexGrid();
    }
}
