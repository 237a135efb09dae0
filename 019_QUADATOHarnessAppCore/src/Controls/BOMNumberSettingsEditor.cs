/*
 * Shows a BOMNumberSettings object in a flex grid, with one row per BOMNumberSettingsRow the
 * binder supplies. The type name is read-only; the global counter flag, prefix, suffix and
 * delimiter can be edited. Setting a value, either through BOMSortingColumnSettings or through
 * SetValue, stores the object and calls InitContent. InitContent hands the object to the nested
 * binder as its data source. The binder fills cells through SetRowData and writes grid edits back
 * into the row objects through UpdateValue. PrepareValueForSetToObj returns that same stored
 * object rather than one built from the grid. The binder's Grid is attached in the constructor,
 * but only when not running in the designer.
 */
#region Using

using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using FlexGrid = QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

#endregion

namespace QUADATO.Harness.AppCore.Controls
{
    public class BOMNumberSettingsEditor : UserControl, IPropertyBarControl
    {
        #region FlexBinder

        /// <summary>
        /// Maps BOMNumberSettingsRow fields to grid columns by index. The indexes are captured in
        /// SetColumns, so SetColumns must run before SetRowData writes any cells.
        /// </summary>
        public class FlexBinderBOMNumberSettings : FlexGrid.Binders.FlexBinderRowUpdatable<IUpdatableReportable<BOMNumberSettingsRow>, BOMNumberSettingsRow>
        {
            /// <summary>
            /// These hold zero until SetColumns reads them back from the added columns. Any columns
            /// already in the grid shift them.
            /// </summary>
            private int _typeNameCol;
            private int _prefixCol;
            private int _suffixCol;
            private int _delimiterCol;
            private int _globalCounterCol;

            #region Col names

            /// <summary>
            /// These names are the columns' Name values, the switch keys in UpdateValue, and both
            /// arguments of the LRS caption lookup.
            /// </summary>
            private const string TypeNameColName = "Name";
            private const string PrefixColName = "Prefix";
            private const string SuffixColName = "Suffix";
            private const string DelimiterColName = "Delimiter";
            private const string GlobalCounterColName = "GlobalCounter";

            #endregion

            protected override void SetupGridEvents()
            {
                base.SetupGridEvents();

                // Runs after the base wiring, so _grid must already be assigned when events are
                // set up.
                _grid.Styles.Add("CUSTOM_COLOR").BackColor = System.Drawing.Color.LightGray;

            }

            protected override string GetSortingIdentifier()
            {
                // Unless ToString is overridden, this is the binder's full type name, so every
                // instance of this binder reports the same identifier.
                return this.ToString();
            }

            protected override RowData<BOMNumberSettingsRow> CreateNewRowData(BOMNumberSettingsRow D)
            {
                return new RowData<BOMNumberSettingsRow>(D);
            }

            /// <summary>
            /// Columns are appended in the order Name, GlobalCounter, Prefix, Suffix, Delimiter,
            /// after any columns the grid already has. base.SetColumns runs only after all five
            /// exist.
            /// </summary>
            protected override void SetColumns()
            {
                var column = _grid.Cols.Add();
                column.Name = TypeNameColName;
                column.Caption = LRS.Instance["Types", "Types"];
                column.DataType = typeof(string);
                column.AllowEditing = false;
                column.Width = 60;
                _typeNameCol = column.Index;

                column = _grid.Cols.Add();
                column.Name = GlobalCounterColName;
                column.Caption = LRS.Instance[GlobalCounterColName, GlobalCounterColName];
                column.DataType = typeof(bool);
                column.AllowEditing = true;
                column.Width = 30;
                column.AllowResizing = true;

                _globalCounterCol = column.Index;
                
                column = _grid.Cols.Add();
                column.Name = PrefixColName;
                column.Caption = LRS.Instance[PrefixColName, PrefixColName];
                column.DataType = typeof(string);
                column.AllowEditing = true;
                column.AllowResizing = true;

                _prefixCol = column.Index;

                column = _grid.Cols.Add();
                column.Name = SuffixColName;
                column.Caption = LRS.Instance[SuffixColName, SuffixColName];
                column.DataType = typeof(string);
                column.AllowEditing = true;
                column.AllowResizing = true;

                _suffixCol = column.Index;

                column = _grid.Cols.Add();
                column.Name = DelimiterColName;
                column.Caption = LRS.Instance[DelimiterColName, DelimiterColName];
                column.DataType = typeof(string);
                column.AllowEditing = true;
                column.AllowResizing = true;

                _delimiterCol = column.Index;
                base.SetColumns();
            }

            public override void AutosizeGrid()
            {
                // Sizes only the column at position 1. It uses a fixed position, not one of the
                // stored column indexes.
                _grid.AutoSizeCol(1);
            }

            /// <summary>
            /// Copies all five fields into the row, using the indexes stored by SetColumns.
            /// </summary>
            protected override void SetRowData(BOMNumberSettingsRow data, Row R, RowData<BOMNumberSettingsRow> RD)
            {
                R[_typeNameCol] = data.TypeName;
                R[_prefixCol] = data.Prefix;
                R[_suffixCol] = data.Suffix;
                R[_delimiterCol] = data.Delimiter;
                R[_globalCounterCol] = data.GlobalCounter;
            }

            /// <summary>
            /// The Name column has no case because it is not editable, and unknown column names are
            /// ignored. The result is true in every case. The string casts accept null, but the
            /// bool cast needs a boxed bool.
            /// </summary>
            protected override bool UpdateValue(BOMNumberSettingsRow data, string columnName, object value, int row, int col)
            {
                switch (columnName)
                {
                    case PrefixColName: 
                        data.Prefix = (string)value;
                        break;
                    case SuffixColName:
                        data.Suffix = (string)value;
                        break;
                    case DelimiterColName:
                        data.Delimiter = (string)value;
                        break;
                    case GlobalCounterColName:
                        data.GlobalCounter = (bool)value;
                        break;
                }
                return true;
            }

            protected BOMNumberSettingsEditor _editor;
            public BOMNumberSettingsEditor Editor { get { return _editor; } set { _editor = value; } }
        }
        #endregion

        #region Fields & Initialization

        /// <summary>
        /// binder
        /// </summary>
        private FlexBinderBOMNumberSettings _binder;

        /// <summary>
        /// The settings object being edited. It is null until SetValue supplies one, and Dispose
        /// clears it again.
        /// </summary>
        private BOMNumberSettings _sortingColumnSettings;

        /// <summary>
        /// Flag if value changed through Up Down Map Buttons
        /// </summary>
        private bool _valueChangedOnItemMove;

        /// <summary>
        /// Flag if value changed through checkAll button
        /// </summary>
        private bool _valueChangedOnSelectAll;

        /// <summary>
        /// Creates a new BOMNumberSettings editor
        /// </summary>
        public BOMNumberSettingsEditor()
        {
            InitializeComponent();
            InitializeFields();
            // InitializeFields has already created the binder, so _binder is non-null in the
            // designer too. The designer only skips the background colour and the grid hookup.
            if (QUADATO.Harness.Core.Utils.Utils.IsInDesigner()) return;

            BackColor = Primitives.Utils.ControlUtils.GetFormBGColor();
            _binder.Grid = flxColNames;
        }

        /// <summary>
        /// Initialises the fields to their default values
        /// </summary>
        private void InitializeFields()
        {
            _binder = CreateBinder();
            _sortingColumnSettings = null;
            _valueChangedOnItemMove = false;
            _valueChangedOnSelectAll = false;
        }

        /// <summary>
        /// Creates the Binder for this object
        /// </summary>
        /// <returns></returns>
        protected virtual FlexBinderBOMNumberSettings CreateBinder()
        {
            // Virtual, so a derived editor can return a derived binder. InitializeFields calls it
            // from the constructor.
            return new FlexBinderBOMNumberSettings();
        }

        /// <summary>
        /// Initialise the content of the designer for placement
        /// </summary>
        public virtual void InitContent()
        {
            // The data source may be null. Afterwards the row-change handler is called directly,
            // so the binder reads the current row's user data before the columns are auto-sized.
            _binder.DataSource = _sortingColumnSettings;

            flxColNames_RowColChange(null, null);
            flxColNames.AutoSizeCols(10);
        }

        #endregion



        #region Properties

        /// <summary>
        /// Type flag set if the value was changed through UPDOWN button
        /// </summary>
        protected bool ValueChangedOnItemMoved
        {
            get { return _valueChangedOnItemMove; }
            set { _valueChangedOnItemMove = value; }
        }

        /// <summary>
        /// entity based binder
        /// </summary>
        protected FlexBinderBOMNumberSettings Binder
        {
            get { return _binder; }
        }

        public DevComponents.DotNetBar.Bar BarTop
        {
            get { return barTop; }
        }

        public BOMNumberSettings BOMSortingColumnSettings
        {
            get
            {
                return _sortingColumnSettings;
            }
            set
            {
                // Goes through SetValue, so the grid is reloaded as well. Assigning null passes a
                // one-element array holding null, which sets the stored settings to null rather
                // than keeping the old ones.
                SetValue(new object[] { value }, new object[0]);
            }
        }

        #endregion

        #region Component

        public event EventHandler ValueChanged;

        internal void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        #endregion

        #region move
        /// <summary>
        /// moove button handler
        /// </summary>
        /// <param name="idx"></param>
        private void MoveItem(int idx)
        {
            // Row is -1 when nothing is selected, and that case returns here.
            if (flxColNames.Row < 0 || flxColNames.Row >= flxColNames.Rows.Count)
            {
                return;
            }

            var currentItemData = flxColNames.Rows[flxColNames.Row].UserData as RowData<BOMNumberSettingsRow>;
            var BomSetting = _binder.DataSource as BOMNumberSettings;
            if (BomSetting == null) return;
            // The data model is reordered first, then the grid row is moved to match. idx counts
            // data rows from zero, so the fixed rows are added: with one fixed row, idx 2 becomes
            // grid row 3.
            BomSetting.MoveTo(idx, currentItemData.Data);

            flxColNames.Rows.Move(flxColNames.Row, idx + flxColNames.Rows.Fixed);
        }
        #endregion

        #region grid

        private void flxColNames_RowColChange(object sender, EventArgs e)
        {
            // Used both as the grid's RowColChange handler and directly by InitContent with null
            // arguments, which it ignores.
            _binder.GetUserData(flxColNames.Row);
        }

        #endregion

        #region IPropertyBarControlbase

        /// <summary>
        /// store data from form to an entity
        /// </summary>
        /// <param name="valueinObj"></param>
        public virtual object PrepareValueForSetToObj(object valueinObj)
        {
            // Returns the stored object whatever argument is passed, so edits made through
            // UpdateValue already live in it.
            return _sortingColumnSettings;
        }

        /// <summary>
        /// set the entity object to the form
        /// </summary>
        /// <param name="vals"></param>
        /// <param name="senders"></param>
        public virtual void SetValue(object[] vals, object[] senders)
        {
            // A null or empty array keeps the previous settings, but InitContent still runs and
            // reloads the grid.
            if (vals != null && vals.Any())
            {
                _sortingColumnSettings = vals.First() as BOMNumberSettings;
            }
            InitContent();
        }

        /// <summary>
        /// Is the property bar control in read only mode
        /// </summary>
        public bool ReadOnly
        {
            // Maps inversely to Enabled, so read-only disables the whole control, toolbar
            // included.
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        /// <summary>
        /// property for _valueChangedOnSelectAll
        /// </summary>
        protected bool ValueChangedOnSelectAll
        {
            get { return _valueChangedOnSelectAll; }
            set { _valueChangedOnSelectAll = value; }
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private FlexFlexGrid flxColNames;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.Bar barTop;

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so after construction only the
            // disposing flag decides whether the references are cleared.
            if (disposing && components != null)
            {
                _sortingColumnSettings = null;
                _binder = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, the toolbar's image list and the toolbar. The toolbar docks at the top
        /// and the grid sits below it at y = 24. Sorting and dragging are turned off, and selection
        /// is by whole row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BOMNumberSettingsEditor));
            this.flxColNames = new FlexFlexGrid();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.barTop = new DevComponents.DotNetBar.Bar();
            ((System.ComponentModel.ISupportInitialize)(this.flxColNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barTop)).BeginInit();
            this.SuspendLayout();
            // 
            // flxColNames
            // 
            this.flxColNames.AllowDeselect = true;
            this.flxColNames.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxColNames.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flxColNames.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.flxColNames.RowColChange += new System.EventHandler(this.flxColNames_RowColChange);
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
            // BOMNumberSettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barTop);
            this.Controls.Add(this.flxColNames);
            this.Name = "BOMNumberSettingsEditor";
            this.Size = new System.Drawing.Size(371, 183);
            ((System.ComponentModel.ISupportInitialize)(this.flxColNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barTop)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
