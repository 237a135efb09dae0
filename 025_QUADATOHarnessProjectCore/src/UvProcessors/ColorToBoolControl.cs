/*
 * Edits a UvColorToBoolProcessor through a grid of colours and a True/False picker, writing every
 * change straight back into the processor. The constructor builds the colour grid in code, sizes
 * it into the gap between the designer's button bar and picker, and then subscribes the change
 * handlers. Initialize loads the processor's default and colours into the picker and grid. Grid
 * edits, adds and removals all end in SetProcessorColors, which rebuilds the processor's colour
 * array from the grid rows; a user edit that would duplicate a colour is reverted using the row
 * and value saved in BeforeEdit.
 */
using QUADATO.Harness.Primitives.Grids.FlexGrid.Editors;
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// UvColorToBoolProcessor control default implementation.
    /// </summary>
    public partial class ColorToBoolControl : UvProcessorControl
    {
        /// <summary>
        /// These indexes match the order in which the designer adds _itemTrue and _itemFalse to the
        /// picker.
        /// </summary>
        protected const int TRUE_ITEM_INDEX = 0;
        protected const int FALSE_ITEM_INDEX = 1;

        protected List<FlexColor> _colors;
        protected UvColorToBoolProcessor _processor;
        protected FlexFlexGrid _colorsGrid;
        protected bool _defaultValue;
        /// <summary>
        /// Row of the cell the user is editing, or -1 when no user edit is in progress; set in
        /// BeforeEdit and cleared in AfterEdit.
        /// </summary>
        private int _editRow = -1;
        private object _valueBeforeEdit;

        public ColorToBoolControl(UvColorToBoolProcessor Processor)
            : base(Processor)
        {
            if (Processor == null)
                throw new ArgumentNullException("The control requires UvColorToBoolProcessor, which it will edit.", "UvProcessor");
            _processor = Processor;
            InitializeComponent();

            _colors = new List<FlexColor>();
            _colorsGrid = new FlexFlexGrid();
            _defaultValue = true;

            // initialize grid
            _colorsGrid.DrawMode = DrawModeEnum.OwnerDraw;
            // Row 0 is the fixed header row and colours live in column 1, so a grid with no
            // colours has Rows.Count == 1.
            _colorsGrid.Cols.Count = 2;
            _colorsGrid.Rows.Count = 1;

            _colorsGrid.Cols[1].DataType = typeof(FlexColor);

            _colorsGrid.Cols[1].Editor = new ColorPickerFlexGrid
            {
                AlphaEnabled = false,
                DisabledAlphaValue = 1.0f
            };

            // disable certain grid features
            _colorsGrid.Cols[1].AllowSorting = false;
            _colorsGrid.Cols[1].AllowResizing = true;
            _colorsGrid.AllowResizing = AllowResizingEnum.Both;


            // adjust the position of the color grid to the size of the buttons
            var colTop = new System.Drawing.Point(0, Math.Max(_addRemoveButtonsBar.Bottom, _addRemoveButtonsHeader.Bottom));
            _colorsGrid.Location = _colorsGrid.Location = colTop;
            // With the designer sizes: top = max(bar bottom 28, header bottom 24) = 28 and height
            // = min(81, 84) - 28 = 53, filling the gap above the picker.
            _colorsGrid.Size = new System.Drawing.Size(ClientRectangle.Width, Math.Min(_trueFalseHeader.Top, _trueFalsePicker.Top) - colTop.Y);
            _colorsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

            _itemTrue.Text = LRS.Instance["Core", "LrsTrue", "True"];
            _itemFalse.Text = LRS.Instance["Core", "LrsFalse", "False"];
            _addRemoveButtonsHeader.Text = LRS.Instance["Project", "ColorToBoolControl._addRemoveButtonsHeader.Text", "Following colors"];
            _trueFalseHeader.Text = LRS.Instance["Project", "XXXToBoolControl._trueFalseHeader.Text", "will turn into"];

            Controls.Add(_colorsGrid);
            // Set before the SelectedIndexChanged handler is attached below, so this initial
            // selection does not write into the processor.
            _trueFalsePicker.SelectedIndex = TRUE_ITEM_INDEX;

            #region register change events here and not in designer to have all editing parts in one file

            SizeChanged += ColorToBoolControl_SizeChanged;
            _trueFalsePicker.SelectedIndexChanged += _trueFalsePicker_SelectedIndexChanged;
            _colorsGrid.CellChanged += _colorsGrid_CellChanged;
            _colorsGrid.BeforeEdit += _colorsGrid_BeforeEdit;
            _colorsGrid.AfterEdit += (s, args) => _editRow = -1;
            _colorsGrid.OwnerDrawCell += _colorsGrid_OwnerDrawCell;

            #endregion
        }

        /// <summary>
        /// Initialize the user control's instance.
        /// </summary>
        /// <param name="Processor">An UvColorToBoolProcessor processor instance.</param>
        public virtual bool Initialize(UvColorToBoolProcessor Processor)
        {
            if (Processor == null)
                return false;
            _processor = Processor;

            // Raises SelectedIndexChanged, which writes the same value back to the processor's
            // DefaultValue.
            _trueFalsePicker.SelectedIndex = Processor.DefaultValue ? TRUE_ITEM_INDEX : FALSE_ITEM_INDEX;

            // Appends rows to the grid without clearing rows already there and without calling
            // SetProcessorColors.
            foreach (var color in Processor.Colors)
                AddRow(color);

            return true;
        }

        protected virtual bool AddRow(FlexColor RowColor)
        {
            // Rows.Add returns the new row; the colour goes into column 1.
            _colorsGrid.Rows.Add()[1] = RowColor;
            _colors.Add(RowColor);
            return true;
        }

        /// <summary>
        /// Transfer all items from the grid into the processor and check for duplicates at the same time
        /// </summary>

        protected void SetProcessorColors()
        {
            // first do an empty array
            if (_colorsGrid.Rows.Count == 1)
            {
                // A grid holding only the header row gives the processor the shared empty array.
                _processor.Colors = SharedObjects.EmptyArrayFlexColor;
                return;
            }

            var list = new List<FlexColor>();
            // the first row is a fixed row so skip it
            for (int i = 1, n = _colorsGrid.Rows.Count; i < n; i++)
            {
                var item = (FlexColor)_colorsGrid[i, 1];
                // Any duplicate empties the processor's whole colour list rather than keeping the
                // first occurrences; for example two rows added with FlexColor.Invalid leave the
                // processor with no colours until one is changed.
                if (list.Contains(item))
                {
                    _processor.Colors = SharedObjects.EmptyArrayFlexColor;
                    return;
                }
                list.Add(item);
            }
            _processor.Colors = list.ToArray();
        }

        protected int GetColorInGridCount(FlexColor Color)
        {
            // Counts every row, the header included, whose column-1 cell is non-null and equals
            // Color; CellChanged treats a count above 1 as a duplicate.
            return _colorsGrid.Rows.Cast<Row>().Where(row =>
            {
                if (row[1] == null)
                    return false;
                return (FlexColor)row[1] == Color;
            }).Count();
        }

        public UvColorToBoolProcessor Processor
        {
            get { return _processor; }
            set
            {
                // Assigns only while no processor is held; the constructor already stores one, so
                // after construction only Initialize replaces it.
                if (_processor == null && value != null)
                    _processor = value;
            }
        }

        public override IUvProcessor UvProcessor
        {

            get { return _processor; }
        }

        #region events

        /// <summary>
        /// Change the location of the add remove buttons to anchor it to the right in the parent comp
        /// </summary>
        private void ColorToBoolControl_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the bar flush with the right edge; at the designer width of 298 this gives x =
            // 298 - 51 = 247, the designer location.
            _addRemoveButtonsBar.Location = new System.Drawing.Point(ClientRectangle.Width - _addRemoveButtonsBar.Width, _addRemoveButtonsBar.Top);
        }

        private void _trueFalsePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_trueFalsePicker.SelectedIndex == TRUE_ITEM_INDEX)
                _processor.DefaultValue = true;
            else
                _processor.DefaultValue = false;
        }

        private void _colorsGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            var sourceGrid = sender as C1FlexGrid;
            if (sourceGrid == null)
                return;

            // Only cells holding a FlexColor get a swatch; header and empty cells draw normally.
            if (sourceGrid[e.Row, e.Col] is FlexColor)
            {
                FlexColor color;

                // cell content will be FlexColor, so depict it
                var image = new System.Drawing.Bitmap(16, 16);
                using (var g = System.Drawing.Graphics.FromImage(image))
                {
                    if (sourceGrid[e.Row, e.Col] == null)
                        color = FlexColor.White;
                    else
                        color = (FlexColor)sourceGrid[e.Row, e.Col];

                    using (var brush = new System.Drawing.SolidBrush((System.Drawing.Color)color))
                    {
                        // Fills 15x15 pixels of the 16x16 bitmap, leaving the last row and column
                        // transparent.
                        g.FillRectangle(brush, 0, 0, 15, 15);
                    }
                }
                // internal cache won't be used here, since we're overriding the whole image contents
                e.Image = image;
                // The cell shows the swatch image followed by the colour's name.
                e.Text = FlexColors.GetName(color);
            }
        }

        private void _colorsGrid_BeforeEdit(object sender, RowColEventArgs e)
        {
            _editRow = e.Row;
            // Saved so CellChanged can restore the cell if the new colour turns out to be a
            // duplicate.
            _valueBeforeEdit = _colorsGrid[e.Row, e.Col];
        }

        /// <summary>
        /// Flag if duplicates are still a possibility. Make the first non duplicate choice a property of the
        /// processor as well. 
        /// </summary>
        private void _colorsGrid_CellChanged(object sender, RowColEventArgs e)
        {
            // Only changes made during a user edit are checked; values set from code, such as
            // AddRow, are not reverted.
            if (e.Row == _editRow && GetColorInGridCount((FlexColor)_colorsGrid[e.Row, e.Col]) > 1)
            {
                // Cleared before the revert so that, if writing the old value raises CellChanged
                // again, that nested call skips this check.
                _editRow = -1;
                _colorsGrid[e.Row, e.Col] = _valueBeforeEdit;
            }

            // Runs after any revert, so the processor receives the corrected grid contents.
            SetProcessorColors();
        }

        private void _addColor_Click(object sender, EventArgs e)
        {
            // The new row holds FlexColor.Invalid until the user picks a colour.
            AddRow(FlexColor.Invalid);

            SetProcessorColors();
        }

        private void _removeButton_Click(object sender, EventArgs e)
        {
            // if multiple rows are selected remove all
            for (int i = _colorsGrid.Rows.Selected.Count - 1; i >= 0; i--)
                _colorsGrid.Rows.Remove(_colorsGrid.Rows.Selected[i].Index);

            // Rows removed here are not taken out of _colors; the processor's list is rebuilt from
            // the grid alone.
            SetProcessorColors();
        }

        #endregion
    }
}
