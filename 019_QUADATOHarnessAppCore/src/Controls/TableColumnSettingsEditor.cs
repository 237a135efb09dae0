/*
 * Edits a list of table column entries, each a name, a show flag and a sort marker, in a
 * three-column grid with a toolbar. SetValue, which the NbTableColumnSettings setter also calls,
 * clones the incoming settings and binds the clone through the nested binder. Toolbar actions and
 * grid edits change that clone, and PrepareValueForSetToObj returns it. The move, add and remove
 * handlers change the list and the grid rows side by side, then refresh the button states through
 * UpdateButtons. In the binder, clicking the sort column cycles that row's sort marker and resets
 * every other row's marker, and unchecking a row clears its marker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util.BaseControls;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.Controls
{
    public partial class TableColumnSettingsEditor : System.Windows.Forms.UserControl, IPropertyBarControl
    {
        #region protected members

        /// <summary>
        /// Binder created by CreateBinder; InitContent sets its DataSource to the cloned settings.
        /// </summary>
        protected FlexBinderNameBoolBool _binder;
        /// <summary>
        /// The editor's own copy of the settings, made in SetValue; it is null until settings are
        /// set, or when a non-settings value was passed.
        /// </summary>
        protected TableColumnSettings _nbTableColumnSettings;
        /// <summary>
        /// When true, the move buttons raise ValueChanged after moving; InitializeFields sets it to
        /// false.
        /// </summary>
        protected bool _valueChangedOnItemMove;
        /// <summary>
        /// When true, check all and uncheck all raise ValueChanged; InitializeFields sets it to
        /// false.
        /// </summary>
        protected bool _valueChangedOnSelectAll;
        /// <summary>
        /// Column names whose rows may not be removed; UpdateButtons disables Remove when the
        /// selected entry's Text is in this set.
        /// </summary>
        protected HashSet<string> _defaultReportColumns;

        #endregion

        /// <summary>
        /// The set is created before InitializeComponent. In the designer the constructor stops
        /// after field setup, so the binder is never attached to the grid and the tooltips stay
        /// unset.
        /// </summary>
        public TableColumnSettingsEditor()
        {
            _defaultReportColumns = new HashSet<string>();
            InitializeComponent();
            InitializeFields();

            if (Utils.IsInDesigner())
                return;

            this.BackColor = ControlUtils.GetFormBGColor();

            _binder.Grid = flxColNames;

            bicheckAll.Tooltip = Singleton<LRS>.Instance["Controls", "Check_all", "Check all"];
            biUncheckAll.Tooltip = Singleton<LRS>.Instance["Controls", "UnCheck_all", "Uncheck all"];
            btnTop.Tooltip = Singleton<LRS>.Instance["Controls", "top", "Move to top"];
            btnUp.Tooltip = Singleton<LRS>.Instance["Controls", "up", "Move up"];
            btnDown.Tooltip = Singleton<LRS>.Instance["Controls", "down", "Move down"];
            btnBottom.Tooltip = Singleton<LRS>.Instance["Controls", "bottom", "Move to bottom"];
        }

        /// <summary>
        /// The binder comes from the virtual CreateBinder, so a derived override runs here, inside
        /// this base constructor and before the derived constructor body.
        /// </summary>
        private void InitializeFields()
        {
            _binder = CreateBinder();
            _nbTableColumnSettings = null;
            _valueChangedOnItemMove = false;
            _valueChangedOnSelectAll = false;
        }

        /// <summary>
        /// Override to supply a binder subclass; because it runs from the constructor, it must not
        /// rely on fields that a derived constructor sets.
        /// </summary>
        protected virtual FlexBinderNameBoolBool CreateBinder()
        {
            return new FlexBinderNameBoolBool();
        }

        /// <summary>
        /// Binds the current copy, which may be null, and refreshes the toolbar enabling by calling
        /// the row-change handler directly.
        /// </summary>
        public virtual void InitContent()
        {
            _binder.DataSource = _nbTableColumnSettings;
            flxColNames_RowColChange(null, null);
        }
        public void SetAddRemoveButtonsVisibility(bool visible)
        {
            btnAdd.Visible = visible;
            btnRemove.Visible = visible;
        }

        protected bool ValueChangedOnItemMoved
        {
            get { return _valueChangedOnItemMove; }
            set { _valueChangedOnItemMove = value; }
        }
        protected FlexBinderNameBoolBool Binder
        {
            get { return _binder; }
        }
        
        public Bar BarTop { get { return barTop; } }

        /// <summary>
        /// Setting goes through SetValue, so the getter afterwards returns a clone, not the
        /// assigned object; assigning null empties the grid.
        /// </summary>
        public TableColumnSettings NbTableColumnSettings
        {
            get { return _nbTableColumnSettings; }
            set
            {
                SetValue(new object[] { value }, new object[0]);
            }
        }
        protected FlexFlexGrid Grid
        {
            get { return flxColNames; }
        }
        /// <summary>
        /// idx is a zero-based list position, and the grid row is idx plus the fixed row count.
        /// With one fixed row and row 3 current, Up passes 1: the item moves to list index 1 and
        /// the grid row to 2. List and grid are moved by separate calls, so both must stay in step.
        /// Nothing happens without a valid current row, row data and a TableColumnSettings source.
        /// </summary>
        private void MoveItem(int idx)
        {
            if (flxColNames.Row < 0 || flxColNames.Row >= flxColNames.Rows.Count)
                return;

            var rd = (RowData<StringBoolStringTriple>)flxColNames.Rows[flxColNames.Row].UserData;
            if (rd == null)
                return;

            var ts = _binder.DataSource as TableColumnSettings;
            if (ts == null)
                return;

            ts.MoveTo(idx, rd.Data);

            flxColNames.Rows.Move(flxColNames.Row, idx + flxColNames.Rows.Fixed);
        }

        private void flxColNames_RowColChange(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Top and Up need a data row above the current one, Down and Bottom one below it. With one
        /// fixed row and Count 5, row 1 disables Top/Up and row 4 disables Down/Bottom.
        /// </summary>
        private void UpdateButtons()
        {
            btnUp.Enabled = btnTop.Enabled = flxColNames.Row > flxColNames.Rows.Fixed;
            btnBottom.Enabled = btnDown.Enabled = flxColNames.Row >= flxColNames.Rows.Fixed && flxColNames.Row < flxColNames.Rows.Count - flxColNames.Rows.Fixed;

            // When the current row has no entry, Remove keeps its previous enabled state.
            StringBoolStringTriple ri = _binder.GetUserData(flxColNames.Row);
            if (ri == null || _defaultReportColumns == null)
                return;
            if (_defaultReportColumns.Contains(ri.Text))
            {
                btnRemove.Enabled = false;
            }
            else
            {
                btnRemove.Enabled = true;
            }
        }

        /// <summary>
        /// Each move handler raises ValueChanged only when ValueChangedOnItemMoved is set.
        /// </summary>
        private void btnTop_Click(object sender, EventArgs e)
        {
            MoveItem(0);
            if (ValueChangedOnItemMoved)
                OnValueChanged();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // The current row's list index minus one; Up is disabled on the first data row, so
            // when enabled this is at least 0.
            MoveItem(flxColNames.Row - flxColNames.Rows.Fixed - 1);
            if (ValueChangedOnItemMoved)
                OnValueChanged();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveItem(flxColNames.Row - flxColNames.Rows.Fixed + 1);
            if (ValueChangedOnItemMoved)
                OnValueChanged();
        }

        private void btnBottom_Click(object sender, EventArgs e)
        {
            // Last list position.
            MoveItem(_binder.DataSource.Count - 1);
            if (ValueChangedOnItemMoved)
                OnValueChanged();
        }

        /// <summary>
        /// Sets every entry's show flag directly and then calls OnDataChange on the source; the
        /// sort markers in Value2 are left as they are.
        /// </summary>
        private void bicheckAll_Click(object sender, EventArgs e)
        {
            foreach (var i in _binder.DataSource.Iterator)
                i.Value = true;

            _binder.DataSource.OnDataChange();
            
            if (ValueChangedOnSelectAll)
                OnValueChanged();

            flxColNames_RowColChange(null, null);
        }

        /// <summary>
        /// Clears every show flag the same way; unlike unchecking one row through the binder's
        /// SetValue, this does not reset the sort marker.
        /// </summary>
        private void biUncheckAll_Click(object sender, EventArgs e)
        {
            foreach (var i in _binder.DataSource.Iterator)
                i.Value = false;

            _binder.DataSource.OnDataChange();
            
            if (ValueChangedOnSelectAll)
                OnValueChanged();

            flxColNames_RowColChange(null, null);
        }

        /// <summary>
        /// The new entry is appended shown and unsorted, and the last grid row is selected. A
        /// cancelled dialog only refreshes the buttons; a source that is not TableColumnSettings
        /// returns before that. Neither add nor remove raises ValueChanged.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            NewUserDefinedPropertyForm form = new NewUserDefinedPropertyForm();

            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                var tcs = _binder.DataSource as TableColumnSettings;
                if (tcs == null)
                    return;
                tcs.Add(new StringBoolStringTriple(form.PropertyName, true, StringBoolStringTriple.SORT_NONE));
                _binder.DataSource.OnDataChange();
                flxColNames.RowSel = flxColNames.Rows.Count - 1;
            }
            UpdateButtons();
        }

        /// <summary>
        /// Maps the selected grid row to a list index by subtracting one, i.e. one header row:
        /// RowSel 3 removes item 2. A selection inside the fixed rows is ignored.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            var tcs = _binder.DataSource as TableColumnSettings;
            if (tcs == null)
                return;
            if (flxColNames.RowSel < flxColNames.Rows.Fixed)
                return;
            tcs.RemoveAt(flxColNames.RowSel - 1);
            _binder.DataSource.OnDataChange();
            UpdateButtons();
        }

        #region GUI related

        public event EventHandler ValueChanged;
        /// <summary>
        /// Raised with this control as sender and empty event args.
        /// </summary>
        internal void OnValueChanged()
        {
            ValueChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Shows a copy of the settings given as the first value; the grid edits the copy, which
        /// PrepareValueForSetToObj hands back. Any other value leaves the grid empty.
        /// </summary>
        public virtual void SetValue(object[] vals, object[] senders)
        {
            // Only the first element is read and senders is not used; a null or empty array is
            // treated like a non-settings value.
            var settings = (vals != null && vals.Length > 0) ? vals[0] as TableColumnSettings : null;
            _nbTableColumnSettings = settings?.Clone();
            InitContent();
        }

        /// <summary>
        /// Ignores its argument and returns the edited copy, which is null if no settings were set.
        /// </summary>
        public virtual object PrepareValueForSetToObj(object valueinObj)
        {
            return _nbTableColumnSettings;
        }

        /// <summary>
        /// Inverse of Enabled, so a read-only editor also disables the grid and toolbar it
        /// contains.
        /// </summary>
        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        protected bool ValueChangedOnSelectAll
        {
            get { return _valueChangedOnSelectAll; }
            set { _valueChangedOnSelectAll = value; }
        }

        #endregion

        #region Disposing
        /// <summary>
        /// References are dropped only when disposing with a designer container present.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                _nbTableColumnSettings = null;
                _binder = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        /// <summary> Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableColumnSettingsEditor));
            this.flxColNames = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.barTop = new DevComponents.DotNetBar.Bar();
            this.btnTop = new DevComponents.DotNetBar.ButtonItem();
            this.btnUp = new DevComponents.DotNetBar.ButtonItem();
            this.btnDown = new DevComponents.DotNetBar.ButtonItem();
            this.btnBottom = new DevComponents.DotNetBar.ButtonItem();
            this.bicheckAll = new DevComponents.DotNetBar.ButtonItem();
            this.biUncheckAll = new DevComponents.DotNetBar.ButtonItem();
            this.btnAdd = new DevComponents.DotNetBar.ButtonItem();
            this.btnRemove = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.flxColNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barTop)).BeginInit();
            this.SuspendLayout();
            // 
            // flxColNames
            // 
            this.flxColNames.AllowDeselect = true;
            this.flxColNames.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxColNames.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flxColNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flxColNames.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flxColNames.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.flxColNames.ColumnInfo = "2,0,0,0,0,85,Columns:0{Width:14;}\t";
            this.flxColNames.ExtendLastCol = true;
            this.flxColNames.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxColNames.IsControlInvalid = false;
            this.flxColNames.Location = new System.Drawing.Point(0, 24);
            this.flxColNames.Name = "flxColNames";
            this.flxColNames.Rows.Count = 8;
            this.flxColNames.Rows.DefaultSize = 17;
            this.flxColNames.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.flxColNames.Size = new System.Drawing.Size(371, 158);
            this.flxColNames.StyleInfo = resources.GetString("flxColNames.StyleInfo");
            this.flxColNames.TabIndex = 1;
            this.flxColNames.RowColChange += flxColNames_RowColChange;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "16_Up.ico");
            this.imageList1.Images.SetKeyName(1, "16_Top.ico");
            this.imageList1.Images.SetKeyName(2, "16_Bottom.ico");
            this.imageList1.Images.SetKeyName(3, "16_Down.ico");
            this.imageList1.Images.SetKeyName(4, "16_UncheckAll.ico");
            this.imageList1.Images.SetKeyName(5, "16_CheckAll.ico");
            this.imageList1.Images.SetKeyName(6, "16_UpdateNailboard.ico");
            this.imageList1.Images.SetKeyName(7, "16_Add.ico");
            this.imageList1.Images.SetKeyName(8, "16_Remove.ico");
            // 
            // barTop
            // 
            this.barTop.AccessibleDescription = "bar1 (barTop)";
            this.barTop.AccessibleName = "bar1";
            this.barTop.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barTop.AntiAlias = true;
            this.barTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barTop.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.barTop.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barTop.Images = this.imageList1;
            this.barTop.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnTop,
            this.btnUp,
            this.btnDown,
            this.btnBottom,
            this.bicheckAll,
            this.biUncheckAll,
            this.btnAdd,
            this.btnRemove});
            this.barTop.ItemSpacing = 4;
            this.barTop.Location = new System.Drawing.Point(0, 0);
            this.barTop.Name = "barTop";
            this.barTop.PaddingLeft = 0;
            this.barTop.SaveLayoutChanges = false;
            this.barTop.Size = new System.Drawing.Size(371, 25);
            this.barTop.Stretch = true;
            this.barTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barTop.TabIndex = 15;
            this.barTop.TabStop = false;
            this.barTop.Text = "bar1";
            // 
            // btnTop
            // 
            this.btnTop.ImageIndex = 1;
            this.btnTop.Name = "btnTop";
            this.btnTop.Text = "Add";
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnUp
            // 
            this.btnUp.ImageIndex = 0;
            this.btnUp.Name = "btnUp";
            this.btnUp.Text = "Remove";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.ImageIndex = 3;
            this.btnDown.Name = "btnDown";
            this.btnDown.Text = "Edit";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnBottom
            // 
            this.btnBottom.ImageIndex = 2;
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Text = "Edit";
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // bicheckAll
            // 
            this.bicheckAll.BeginGroup = true;
            this.bicheckAll.ImageIndex = 5;
            this.bicheckAll.Name = "bicheckAll";
            this.bicheckAll.Text = "Edit";
            this.bicheckAll.Click += new System.EventHandler(this.bicheckAll_Click);
            // 
            // biUncheckAll
            // 
            this.biUncheckAll.ImageIndex = 4;
            this.biUncheckAll.Name = "biUncheckAll";
            this.biUncheckAll.Text = "Edit";
            this.biUncheckAll.Click += new System.EventHandler(this.biUncheckAll_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BeginGroup = true;
            this.btnAdd.ImageIndex = 7;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "Edit";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.ImageIndex = 8;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Text = "Edit";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // TableColumnSettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barTop);
            this.Controls.Add(this.flxColNames);
            this.Name = "TableColumnSettingsEditor";
            this.Size = new System.Drawing.Size(371, 183);
            ((System.ComponentModel.ISupportInitialize)(this.flxColNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barTop)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Component Designer generated code
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxColNames;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.Bar barTop;
        private DevComponents.DotNetBar.ButtonItem btnTop;
        private DevComponents.DotNetBar.ButtonItem btnUp;
        private DevComponents.DotNetBar.ButtonItem btnDown;
        private DevComponents.DotNetBar.ButtonItem btnBottom;
        private DevComponents.DotNetBar.ButtonItem bicheckAll;
        private DevComponents.DotNetBar.ButtonItem biUncheckAll;
        /// <summary>
        /// Add and Remove are protected so derived editors can reach them; the other toolbar items
        /// stay private.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem btnAdd;
        protected DevComponents.DotNetBar.ButtonItem btnRemove;
        #endregion

        #region Binder
        /// <summary>
        /// Fills each grid row from one entry: a Show checkbox, a Sort text column changed by
        /// clicking, and the name, localized by default. Edits come back through UpdateValue into
        /// SetValue or the object overload of SetValue2.
        /// </summary>
        public class FlexBinderNameBoolBool : FlexBinderRowUpdatable<IUpdatableReportable<StringBoolStringTriple>, StringBoolStringTriple>
        {
            private const byte LRS_VALUE_FLAG = 0x01;
            private const byte LRS_VALUE2_FLAG = 0x02;
            public const string NAME_COL_NAME = "Name";
            public const string VALUE_COL_NAME = "Value";
            public const string VALUE2_COL_NAME = "Value2";

            /// <summary>
            /// Names are localized by default; sort text is shown as stored unless LrsValue2 is
            /// set.
            /// </summary>
            protected bool _lrsText = true;
            private int _checkCol;
            private int _check2Col;
            private int _nameCol;
            protected TableColumnSettingsEditor _editor;
            protected bool _lrsValue2;

            public event MouseEventHandler MouseClicked;

            protected override void SetupGridEvents()
            {
                base.SetupGridEvents();
                _grid.MouseClick += _grid_OnMouseClick;
                _grid.Styles.Add("CUSTOM_COLOR").BackColor = Color.LightGray;
            }

            protected override string GetSortingIdentifier()
            {
                return this.ToString();
            }

            /// <summary>
            /// Only left clicks on data cells count. The sort cycle acts on the current cell
            /// (_grid.Col and _grid.Row), not on MouseCol and MouseRow. MouseClicked is raised for
            /// every such click, in the sort column or not.
            /// </summary>
            private void _grid_OnMouseClick(object sender, MouseEventArgs mouseEventArgs)
            {
                var colIndex = _grid.MouseCol;
                var rowIndex = _grid.MouseRow;

                if (colIndex < _grid.Cols.Fixed
                    || rowIndex < _grid.Rows.Fixed
                    || mouseEventArgs.Button != MouseButtons.Left)
                    return;

                // Change the state in the senitive col
                if (_grid.Col == _check2Col)
                {
                    /* Sortierfolge:
                     * 1. SortOrder.None
                     * 2. SortOrder.Ascending
                     * 3. SortOrder.Descending
                     */

                    var sortOrder = GetSortOrder(_grid.Row, _check2Col);
                    // Cycles None to Ascending to Descending to None; a cell holding the ascending
                    // constant becomes descending.
                    var sortOrderNext =
                        sortOrder == SortOrder.Ascending
                            ? SortOrder.Descending
                            : (sortOrder == SortOrder.None ? SortOrder.Ascending : SortOrder.None);

                    // Remove check mark from all rows
                    for (var r = _grid.Rows.Fixed; r < _grid.Rows.Count; r++)
                    {
                        // Blanks the sort column in every data row so only the clicked row keeps a
                        // marker; the SetValue2 call below rewrites these cells.
                        _grid[r, _check2Col] = "";
                    }

                    // get the text for the next state
                    var text =
                    sortOrderNext == SortOrder.Descending
                            ? StringBoolStringTriple.SORT_DESCENDING
                            : sortOrderNext == SortOrder.Ascending
                                ? StringBoolStringTriple.SORT_ASCENDING
                                : StringBoolStringTriple.SORT_NONE;

                    // set new text
                    var rd = _grid.Rows[_grid.Row].UserData as RowData<StringBoolStringTriple>;
                    if (rd != null)
                        SetValue2(rd.Data, (object)text);
                }

                MouseClicked?.Invoke(this, mouseEventArgs);
            }

            /// <summary>
            /// Any text other than the two sort constants, including null or a blank cell, counts
            /// as None.
            /// </summary>
            private SortOrder GetSortOrder(int row, int col)
            {

                var text = _grid[row, col] as string;

                switch (text)
                {
                    case StringBoolStringTriple.SORT_ASCENDING:
                        return SortOrder.Ascending;

                    case StringBoolStringTriple.SORT_DESCENDING:
                        return SortOrder.Descending;

                    default:
                        return SortOrder.None;
                }
            }

            protected override RowData<StringBoolStringTriple> CreateNewRowData(StringBoolStringTriple D)
            {
                return new RowData<StringBoolStringTriple>(D, 0);
            }

            /// <summary>
            /// Adds Show (editable bool), Sort (read-only text, changed by clicking) and Name
            /// (read-only), keeping each index for later cell writes, then lets the base class
            /// finish.
            /// </summary>
            protected override void SetColumns()
            {
                var c = _grid.Cols.Add();
                c.Name = VALUE_COL_NAME;
                c.Caption = Singleton<LRS>.Instance["Show", "Show"];
                c.DataType = typeof(bool);
                c.AllowEditing = true;
                c.Width = 30;
                c.AllowResizing = false;

                _checkCol = c.Index;

                c = _grid.Cols.Add();
                c.Name = VALUE2_COL_NAME;
                c.Caption = Singleton<LRS>.Instance["Sort", "Sort"];
                c.DataType = typeof(string);
                c.AllowEditing = false;
                c.Width = 30;
                c.AllowResizing = false;
                c.TextAlign = TextAlignEnum.CenterCenter;

                _check2Col = c.Index;

                c = _grid.Cols.Add();
                c.Name = NAME_COL_NAME;
                c.Caption = Singleton<LRS>.Instance["column", "column"];
                c.AllowEditing = false;

                _nameCol = c.Index;

                _grid.AutoSizeCol(0);
                _grid.AutoSizeCol(1);
                base.SetColumns();
            }

            /// <summary>
            /// Null or empty headers are ignored.
            /// </summary>
            public void SetCheckColumnHeader(string newHeader)
            {
                if (newHeader.IsNotNullOrEmpty())
                    this._grid.Cols[CheckColumn].Caption = newHeader;
            }

            public void SetCheck2ColumnHeader(string newHeader)
            {
                if (newHeader.IsNotNullOrEmpty())
                    this._grid.Cols[Check2Column].Caption = newHeader;
            }

            /// <summary>
            /// Only column 1 is auto-sized.
            /// </summary>
            public override void AutosizeGrid()
            {
                _grid.AutoSizeCol(1);
            }

            /// <summary>
            /// Stores the marker on the entry without touching the grid; virtual, so subclasses can
            /// change how Value2 is stored.
            /// </summary>
            protected virtual void SetValue2(StringBoolStringTriple whereToSet, string valueToSet)
            {
                whereToSet.Value2 = valueToSet;
            }

            /// <summary>
            /// With LrsValue2 the sort text is used as its own LRS key and default. A name found in
            /// the Nailboard section is localized from there; otherwise the general lookup falls
            /// back to the name itself.
            /// </summary>
            protected override void SetRowData(StringBoolStringTriple data, Row R, RowData<StringBoolStringTriple> RD)
            {
                R[_checkCol] = data.Value;

                if (LrsValue2)
                    R[_check2Col] = Singleton<LRS>.Instance[data.Value2, data.Value2];
                else
                    R[_check2Col] = data.Value2;

                if (LrsText)
                {
                    if (Singleton<LRS>.Instance.ContainsString("Nailboard", data.Text))
                        R[_nameCol] = Singleton<LRS>.Instance["Nailboard", data.Text, data.Text];
                    else
                        R[_nameCol] = Singleton<LRS>.Instance[data.Text, data.Text];
                }
                else
                {
                    R[_nameCol] = data.Text;
                }
            }

            /// <summary>
            /// value must be a boxed bool, or the cast throws. The row is found by name, so with
            /// duplicate names the first matching row is updated. Unchecking also resets the sort
            /// marker in both the entry and the cell, so a hidden column does not stay sorted.
            /// </summary>
            protected virtual void SetValue(StringBoolStringTriple data, object value)
            {
                var isCheck = (bool)value;
                var row = FindRowIndex(data.Text);
                var rowData = _grid.Rows[row].UserData as RowData<StringBoolStringTriple>;
                if (rowData != null)
                {
                    var s = rowData.Data;
                    if (s != null)
                    {
                        if (!isCheck)
                        {
                            SetValue2(s, StringBoolStringTriple.SORT_NONE);
                            _grid[row, _check2Col] = StringBoolStringTriple.SORT_NONE;
                        }

                        s.Value = isCheck;
                        rowData.Data = s;
                    }
                    _grid.Rows[row].UserData = rowData;
                }
            }

            /// <summary>
            /// First resets every other row, compared by Text, to SORT_NONE in both entry and cell.
            /// Ascending or descending also sets the row's Show flag and checkbox; any other text
            /// is only written to the cell. The final call stores the text through the string
            /// overload, so value must be a string or null.
            /// </summary>
            protected virtual void SetValue2(StringBoolStringTriple data, object value)
            {
                foreach (Row r in _grid.Rows)
                {
                    var rowData = r.UserData as RowData<StringBoolStringTriple>;
                    if (rowData != null)
                    {
                        var s = rowData.Data;
                        if (s != null && s.Text != data.Text)
                        {
                            SetValue2(s, StringBoolStringTriple.SORT_NONE);
                            rowData.Data = s;
                            r.UserData = rowData;

                            _grid[r.Index, _check2Col] = StringBoolStringTriple.SORT_NONE;
                        }
                    }
                }

                var text = value as string;

                if (text == StringBoolStringTriple.SORT_ASCENDING)
                {
                    data.Value = true;
                    var index = FindRowIndex(data.Text);
                    if (index >= 0)
                    {
                        _grid[index, _check2Col] = text;
                        _grid[index, _checkCol] = true;
                    }
                }
                else if (text == StringBoolStringTriple.SORT_DESCENDING)
                {
                    data.Value = true;
                    var index = FindRowIndex(data.Text);
                    if (index >= 0)
                    {
                        _grid[index, _check2Col] = text;
                        _grid[index, _checkCol] = true;
                    }

                }
                else
                {
                    var index = FindRowIndex(data.Text);
                    if (index >= 0)
                        _grid[index, _check2Col] = text;
                }
                SetValue2(data, (string)value);
            }

            /// <summary>
            /// Routes an edit by column name; Name edits are not handled, and true is returned in
            /// every case.
            /// </summary>
            protected override bool UpdateValue(StringBoolStringTriple data, string columnName, object value, int row,
                int col)
            {
                if (columnName == VALUE_COL_NAME)
                {
                    SetValue(data, value);
                }
                if (columnName == VALUE2_COL_NAME)
                {
                    SetValue2(data, value);
                }
                return true;
            }

            /// <summary>
            /// Linear scan of all rows that returns the first row whose entry Text equals text, or
            /// -1. Rows without row data, such as header rows, are skipped.
            /// </summary>
            protected int FindRowIndex(string text)
            {
                foreach (Row r in _grid.Rows)
                {
                    var rowData = r.UserData as RowData<StringBoolStringTriple>;
                    if (rowData != null)
                    {
                        var s = rowData.Data;
                        if (s != null)
                        {
                            if (s.Text == text)
                                return r.Index;
                        }
                    }
                }
                return -1;
            }

            protected int CheckColumn
            {
                get { return _checkCol; }
            }

            protected int NameColumn
            {
                get { return _nameCol; }
            }

            protected int Check2Column
            {
                get { return _check2Col; }
            }

            public TableColumnSettingsEditor Editor
            {
                get { return _editor; }
                set { _editor = value; }
            }

            /// <summary>
            /// When false, names are shown exactly as stored.
            /// </summary>
            public bool LrsText
            {
                get { return _lrsText; }
                set { _lrsText = value; }
            }

            public bool LrsValue2
            {
                get { return _lrsValue2; }
                set { _lrsValue2 = value; }
            }
        }
        #endregion
    }
}
