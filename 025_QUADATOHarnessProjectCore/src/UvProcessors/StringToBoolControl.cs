/*
 * Lets the user edit a UvStringToBoolProcessor through a one-column grid of strings and a
 * true/false picker. The constructor builds the grid between the top bar and the bottom picker,
 * localizes the labels, and loads the processor's default value and strings through Initialize.
 * Only after that does it wire the event handlers. Every grid change (a cell edit, Add or Remove)
 * ends in SetProcessorColors, which rewrites the processor's Values from the grid rows. A picker
 * change writes DefaultValue. An edit that duplicates another row's string is undone using the
 * value saved when the edit began.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    public class StringToBoolControl : UvProcessorControl
    {
        /// <summary>
        /// Positions of _itemTrue and _itemFalse in the picker's item list, as added in
        /// InitializeComponent; the picker index maps to the processor's DefaultValue.
        /// </summary>
        protected const int TRUE_ITEM_INDEX = 0;
        protected const int FALSE_ITEM_INDEX = 1;

        /// <summary>
        /// The grid has two columns, and only column 1 holds the strings.
        /// </summary>
        protected const int STRING_COLUMN_INDEX = 1;

        protected List<string> _strings;
        protected UvStringToBoolProcessor _processor;
        protected FlexFlexGrid _stringsGrid;

        protected bool _defaultValue;
        /// <summary>
        /// Row whose edit began in BeforeEdit, or -1 when no edit is in progress; AfterEdit and a
        /// reverted edit both reset it.
        /// </summary>
        private int _editRow = -1;
        /// <summary>
        /// Cell value captured in BeforeEdit so that CellChanged can restore it when the edit
        /// creates a duplicate.
        /// </summary>
        private object _valueBeforeEdit;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar _addRemoveButtonsBar;
        private DevComponents.DotNetBar.ButtonItem _addColor;
        private DevComponents.DotNetBar.ButtonItem _removeButton;
        private QUADATO.Harness.Primitives.StdControls.LabelStd _addRemoveButtonsHeader;
        private System.Windows.Forms.ImageList _imageList;
        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd _trueFalsePicker;
        private DevComponents.Editors.ComboItem _itemFalse;
        private DevComponents.Editors.ComboItem _itemTrue;
        private QUADATO.Harness.Primitives.StdControls.LabelStd _trueFalseHeader;

        #region Constructor
        public StringToBoolControl(UvStringToBoolProcessor Processor)
            : base(Processor)
        {
            if (Processor == null)
                throw new ArgumentNullException(@"The control requires UvColorToBoolProcessor, which it will edit.", "UvProcessor");

            _processor = Processor;

            InitializeComponent();

            _strings = new List<string>();

            _stringsGrid = new FlexFlexGrid();
            _defaultValue = true;

            _stringsGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            _stringsGrid.Cols.Count = 2;
            // Row 0 is the header row, so string rows start at 1, and a count of 1 means no
            // strings are listed.
            _stringsGrid.Rows.Count = 1;
            _stringsGrid.Cols[STRING_COLUMN_INDEX].DataType = typeof(string);
            _stringsGrid.Cols[STRING_COLUMN_INDEX].AllowSorting = false;

            // The grid starts below whichever of the bar and header reaches lower, and ends at the
            // top of the higher of the picker and its label. With all four anchors it grows with
            // the control.
            var position = new Point(0, Math.Max(_addRemoveButtonsBar.Bottom, _addRemoveButtonsHeader.Bottom));
            _stringsGrid.Location = position;
            _stringsGrid.Size = new Size(ClientRectangle.Width, Math.Min(_trueFalseHeader.Top, _trueFalsePicker.Top) - position.Y);
            _stringsGrid.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

            _itemTrue.Text = Singleton<LRS>.Instance["Core", "LrsTrue", "True"];
            _itemFalse.Text = Singleton<LRS>.Instance["Core", "LrsFalse", "False"];

            _addRemoveButtonsHeader.Text = Singleton<LRS>.Instance["Project", "StringToBoolControl._addRemoveButtonsHeader.Text", "Following colors"];
            _trueFalseHeader.Text = Singleton<LRS>.Instance["Project", "XXXToBoolControl._trueFalseHeader.Text", "will turn into"];

            Controls.Add(_stringsGrid);

            // Preset to true; Initialize replaces it with the processor's own default.
            _trueFalsePicker.SelectedIndex = TRUE_ITEM_INDEX;

            // Runs before the handlers below are attached, so loading rows and the picker index
            // does not fire CellChanged or SelectedIndexChanged and write back to the processor.
            Initialize(_processor);

            SizeChanged += new EventHandler(ColorToBoolControl_SizeChanged);
            _trueFalsePicker.SelectedIndexChanged += new EventHandler(_trueFalsePicker_SelectedIndexChanged);
            _stringsGrid.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(_colorsGrid_CellChanged);
            _stringsGrid.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(_colorsGrid_BeforeEdit);
            _stringsGrid.AfterEdit += (s, args) => _editRow = -1;
            _stringsGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(_colorsGrid_OwnerDrawCell);
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Returns false only for a null processor. Existing rows are not cleared, so a second call
        /// appends the processor's strings after those already shown.
        /// </summary>
        public virtual bool Initialize(UvStringToBoolProcessor Processor)
        {
            if (Processor == null)
                return false;

            _processor = Processor;

            _trueFalsePicker.SelectedIndex = Processor.DefaultValue == true ? TRUE_ITEM_INDEX : FALSE_ITEM_INDEX;

            foreach (string RowString in Processor.Values)
                AddRow(RowString);

            return true;
        }
        #endregion

        #region Setup
        protected virtual bool AddRow(string RowString)
        {
            // Rows.Add returns the new row, and indexing it sets that row's string column.
            _stringsGrid.Rows.Add()[STRING_COLUMN_INDEX] = RowString;
            _strings.Add(RowString);

            return true;
        }

        /// <summary>
        /// Rebuilds Values from rows 1 onward, skipping cells that are not strings. A duplicate
        /// empties the whole array instead of dropping one entry: rows "A", "B", "A" give an empty
        /// Values, not { "A", "B" }.
        /// </summary>
        protected void SetProcessorColors()
        {
            if (_stringsGrid.Rows.Count == 1)
            {
                _processor.Values = SharedObjects.EmptyArrayString;
                return;
            }

            var colorsList = new List<string>();
            for (int i = 1, count = _stringsGrid.Rows.Count; i < count; i++)
            {
                var RowColor = _stringsGrid[i, STRING_COLUMN_INDEX] as string;
                if (RowColor != null)
                {
                    if (colorsList.Contains(RowColor))
                    {
                        _processor.Values = SharedObjects.EmptyArrayString;
                        return;
                    }

                    colorsList.Add(RowColor);
                }
            }

            _processor.Values = colorsList.ToArray();
        }

        /// <summary>
        /// Counts rows, the header row included, whose string cell equals the argument under
        /// string.Compare, which is case-sensitive. A null argument matches no row.
        /// </summary>
        protected int GetStringInGridCount(string String)
        {
            return _stringsGrid.Rows.Cast<C1.Win.C1FlexGrid.Row>().
                Where(row => row[STRING_COLUMN_INDEX] is string && string.Compare(row[STRING_COLUMN_INDEX] as string, String) == 0).Count();
        }
        #endregion

        #region Properties
        public UvStringToBoolProcessor Processor
        {
            get { return _processor; }
            // Takes the value only while no processor is held and the value is not null; otherwise
            // the assignment is ignored.
            set
            {
                if (_processor == null && value != null)
                    _processor = value;
            }
        }

        public override IUvProcessor UvProcessor
        {
            get { return _processor; }
        }
        #endregion

        #region Event handlers
        private void ColorToBoolControl_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the button bar flush with the right edge while leaving its vertical position
            // unchanged.
            _addRemoveButtonsBar.Location = new Point(ClientRectangle.Width - _addRemoveButtonsBar.Width, _addRemoveButtonsBar.Top);
        }

        private void _trueFalsePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index other than the true item, including -1 for no selection, sets the default
            // to false.
            if (_trueFalsePicker.SelectedIndex == TRUE_ITEM_INDEX)
                _processor.DefaultValue = true;
            else
                _processor.DefaultValue = false;
        }

        private void _colorsGrid_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
        }

        private void _colorsGrid_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            _editRow = e.Row;
            _valueBeforeEdit = _stringsGrid[e.Row, e.Col];
        }

        private void _colorsGrid_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only the row whose edit began in BeforeEdit is checked, so changes made in code are
            // not reverted. A count above 1 means the new text also appears in another row.
            // Clearing _editRow before writing back the old value stops the CellChanged raised by
            // that write from reverting again.
            if (e.Row == _editRow && GetStringInGridCount(_stringsGrid[e.Row, e.Col] as string) > 1)
            {
                _editRow = -1;
                _stringsGrid[e.Row, e.Col] = _valueBeforeEdit;
            }

            SetProcessorColors();
        }

        private void _addColor_Click(object sender, EventArgs e)
        {
            // Rows.Count is read before the row is added and includes the header row. With no
            // strings listed, the new row is numbered 1, e.g. "Text 1".
            // The number is raised until the name is not already in the grid.
            int number = _stringsGrid.Rows.Count;
            string name;
            while (GetStringInGridCount(name = string.Format("{0} {1}", Singleton<LRS>.Instance["Controls", "ChangeTypeEnum.Text", "Text"], number)) > 0)
                number++;
            AddRow(name);
            SetProcessorColors();
        }

        private void _removeButton_Click(object sender, EventArgs e)
        {
            // Walks the selection from its end; if the selection is ordered by row, each removal
            // leaves the rows still to be removed at their original indexes.
            for (int i = _stringsGrid.Rows.Selected.Count - 1; i >= 0; i--)
                _stringsGrid.Rows.Remove(_stringsGrid.Rows.Selected[i].Index);

            SetProcessorColors();
        }
        #endregion

        #region IContainerControl

        /// <summary>
        /// The components container owns the image list, so disposing it releases that list too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the constructor then replaces the label and item texts with localized
        /// ones and places the grid relative to these positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringToBoolControl));
            this._addRemoveButtonsBar = new DevComponents.DotNetBar.Bar();
            this._addColor = new DevComponents.DotNetBar.ButtonItem();
            this._removeButton = new DevComponents.DotNetBar.ButtonItem();
            this._addRemoveButtonsHeader = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._trueFalsePicker = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this._itemTrue = new DevComponents.Editors.ComboItem();
            this._itemFalse = new DevComponents.Editors.ComboItem();
            this._trueFalseHeader = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            ((System.ComponentModel.ISupportInitialize)(this._addRemoveButtonsBar)).BeginInit();
            this.SuspendLayout();
            //
            // _addRemoveButtonsBar
            //
            this._addRemoveButtonsBar.AntiAlias = true;
            this._addRemoveButtonsBar.BackColor = System.Drawing.Color.Transparent;
            this._addRemoveButtonsBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._addRemoveButtonsBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._addColor,
            this._removeButton});
            this._addRemoveButtonsBar.Location = new System.Drawing.Point(245, 3);
            this._addRemoveButtonsBar.Name = "_addRemoveButtonsBar";
            this._addRemoveButtonsBar.SingleLineColor = System.Drawing.Color.Transparent;
            this._addRemoveButtonsBar.Size = new System.Drawing.Size(50, 25);
            this._addRemoveButtonsBar.Stretch = true;
            this._addRemoveButtonsBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._addRemoveButtonsBar.TabIndex = 4;
            this._addRemoveButtonsBar.TabStop = false;
            this._addRemoveButtonsBar.Text = "bar1";
            //
            // _addColor
            //
            this._addColor.Icon = ((System.Drawing.Icon)(resources.GetObject("_addColor.Icon")));
            this._addColor.Name = "_addColor";
            this._addColor.Text = "Add";
            this._addColor.Click += new System.EventHandler(this._addColor_Click);
            //
            // _removeButton
            //
            this._removeButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_removeButton.Icon")));
            this._removeButton.Name = "_removeButton";
            this._removeButton.Text = "Remove";
            this._removeButton.Click += new System.EventHandler(this._removeButton_Click);
            //
            // _addRemoveButtonsHeader
            //
            this._addRemoveButtonsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._addRemoveButtonsHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._addRemoveButtonsHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this._addRemoveButtonsHeader.Location = new System.Drawing.Point(1, 5);
            this._addRemoveButtonsHeader.Name = "_addRemoveButtonsHeader";
            this._addRemoveButtonsHeader.Size = new System.Drawing.Size(170, 19);
            this._addRemoveButtonsHeader.TabIndex = 7;
            this._addRemoveButtonsHeader.Text = "Following strings";
            //
            // _imageList
            //
            this._imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this._imageList.ImageSize = new System.Drawing.Size(16, 16);
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            //
            // _trueFalsePicker
            //
            this._trueFalsePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._trueFalsePicker.DisplayMember = "Text";
            this._trueFalsePicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._trueFalsePicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._trueFalsePicker.FormattingEnabled = true;
            this._trueFalsePicker.ItemHeight = 14;
            this._trueFalsePicker.Items.AddRange(new object[] {
            this._itemTrue,
            this._itemFalse});
            this._trueFalsePicker.Location = new System.Drawing.Point(184, 84);
            this._trueFalsePicker.Name = "_trueFalsePicker";
            this._trueFalsePicker.Size = new System.Drawing.Size(113, 20);
            this._trueFalsePicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._trueFalsePicker.TabIndex = 5;
            this._itemTrue.Text = "True";
            this._itemFalse.Text = "False";
            //
            // _trueFalseHeader
            //
            this._trueFalseHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._trueFalseHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._trueFalseHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this._trueFalseHeader.Location = new System.Drawing.Point(3, 81);
            this._trueFalseHeader.Name = "_trueFalseHeader";
            this._trueFalseHeader.Size = new System.Drawing.Size(175, 23);
            this._trueFalseHeader.TabIndex = 6;
            this._trueFalseHeader.Text = "will turn into";
            //
            // StringToBoolControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._addRemoveButtonsHeader);
            this.Controls.Add(this._trueFalseHeader);
            this.Controls.Add(this._trueFalsePicker);
            this.Controls.Add(this._addRemoveButtonsBar);
            this.Name = "StringToBoolControl";
            this.Size = new System.Drawing.Size(298, 105);
            ((System.ComponentModel.ISupportInitialize)(this._addRemoveButtonsBar)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
