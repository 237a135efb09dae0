/*
 * A property-bar user control that shows a BOMTableColumnTypeSortSettings object as grid rows,
 * each with a checkbox and a localized type name, and lets the user reorder those rows with top,
 * up, down and bottom buttons. Assigning the settings, through the property or SetValue, stores
 * them and calls InitContent, which gives them to the nested binder as its data source and
 * refreshes the button states. Each move first changes the order inside the settings through
 * MoveTo and then moves the matching grid row, so the list and the grid stay in step. ValueChanged
 * is raised after a move only when the protected ValueChangedOnItemMoved flag is set. The nested
 * binder builds the grid columns and writes checkbox edits back into each item's BoolValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.AppCore.Controls
{
	public class BOMTableColumnTypeSortSettingsEditor : UserControl, IPropertyBarControl
	{
		private FlexBinderTypeNameBool _binder;
		private BOMTableColumnTypeSortSettings _sortingColumnSettings;
		private bool _valueChangedOnItemMove;
		private bool _valueChangedOnSelectAll;
		
		#region Win-Form Designer
		private System.ComponentModel.IContainer components;
		private FlexFlexGrid flxColNames;
		private System.Windows.Forms.ImageList imageList1;
		private Bar barTop;
		private ButtonItem btnTop;
		private ButtonItem btnUp;
		private ButtonItem btnDown;
		private ButtonItem btnBottom;
		#endregion
		
		public BOMTableColumnTypeSortSettingsEditor()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();			
			InitializeFields();
			
			// In the designer this returns before the grid is bound and before any LRS lookups
			// run.
			if (Core.Utils.Utils.IsInDesigner())
				return;
			
			BackColor = Primitives.Utils.ControlUtils.GetFormBGColor();
			// Only links the binder to the grid; the binder gets its data source later, in
			// InitContent.
			_binder.Grid = flxColNames;
			
			btnTop.Tooltip		= Singleton<LRS>.Instance["Controls", "top", "Move to top"]; 
			btnUp.Tooltip		= Singleton<LRS>.Instance["Controls", "up", "Move up"]; 
			btnDown.Tooltip		= Singleton<LRS>.Instance["Controls", "down", "Move down"]; 
			btnBottom.Tooltip	= Singleton<LRS>.Instance["Controls", "bottom", "Move to bottom"]; 
		}
		
		private void InitializeFields() 
		{
			_binder = CreateBinder();
			_sortingColumnSettings = null;
			_valueChangedOnItemMove = false;
			_valueChangedOnSelectAll = false;
		}	
		
		/// <summary>
		/// Virtual so a derived editor can return its own binder subclass. It is called during base
		/// construction, so an override runs before the derived constructor body has run.
		/// </summary>
		protected virtual FlexBinderTypeNameBool CreateBinder()
		{
			return new FlexBinderTypeNameBool();
		}
		
		public virtual void InitContent()
		{		
			_binder.DataSource = _sortingColumnSettings;
			// Called with null arguments so that the button states and the binder's row data are
			// recomputed for the current row after the data source changes.
			flxColNames_RowColChange(null, null);
		}
		
		protected bool ValueChangedOnItemMoved
		{
			get 
			{ 
				return _valueChangedOnItemMove;
			}
			set
			{
				_valueChangedOnItemMove = value;
			}
		}

        protected FlexBinderTypeNameBool Binder {
            get { return _binder; }
        }		
		
		public Bar BarTop {
			get { return barTop; }
		}
		
		public BOMTableColumnTypeSortSettings BOMSortingColumnSettings
		{
			get { return _sortingColumnSettings; }
			set 
			{
				// Routes through SetValue so that a derived override also runs; InitContent
				// rebinds the grid even when the value is null.
				SetValue(new object[] { value }, new object[0]);
			}
		}
		
		/// <summary>
		/// idx is a zero-based position in the settings list, and the grid row is idx + Rows.Fixed.
		/// For example, with one fixed row, idx 0 is grid row 1. Nothing happens if no row is
		/// current or if the data source is not a BOMTableColumnTypeSortSettings.
		/// </summary>
		private void MoveItem(int idx)
		{
			if (flxColNames.Row < 0 || flxColNames.Row >= flxColNames.Rows.Count) return;
			var RD = (RowData<BoolStringString>)flxColNames.Rows[flxColNames.Row].UserData;
			var ss = _binder.DataSource as BOMTableColumnTypeSortSettings;
			if (ss == null) return;
			// The settings order changes first; the grid row is then moved to the same position so
			// that the grid mirrors the list.
			ss.MoveTo(idx, RD.Data);
			flxColNames.Rows.Move(flxColNames.Row, idx + flxColNames.Rows.Fixed);
		}
		
		void flxColNames_RowColChange(object sender, EventArgs e)
		{
		  // On the first data row (Row == Rows.Fixed), top and up are disabled; on the last row,
		  // down and bottom are disabled, so the index computed by up and down never passes either
		  // end.
		  btnUp.Enabled = btnTop.Enabled = (flxColNames.Row != flxColNames.Rows.Fixed);
		  btnBottom.Enabled = btnDown.Enabled = (flxColNames.Row != flxColNames.Rows.Count - 1);

			_binder.GetUserData(flxColNames.Row);
		}		
		
		void btnTop_Click(object sender, EventArgs e)
		{
			MoveItem(0);
			if (ValueChangedOnItemMoved)
				OnValueChanged();				
		}
		
		void btnUp_Click(object sender, EventArgs e)
		{
			// Turns the grid row into a list index and subtracts one. For example, with one fixed
			// row, grid row 3 is index 2, so the item moves to index 1.
			MoveItem(flxColNames.Row - flxColNames.Rows.Fixed - 1);
			if (ValueChangedOnItemMoved)
				OnValueChanged();				
		}
		
		void btnDown_Click(object sender, EventArgs e)
		{
			MoveItem(flxColNames.Row - flxColNames.Rows.Fixed + 1);
			if (ValueChangedOnItemMoved)
				OnValueChanged();				
		}
		
		void btnBottom_Click(object sender, EventArgs e)
		{
			if (_binder.DataSource == null) return;
			// The last list index is Count - 1; without a data source there is nothing to move.
			MoveItem(_binder.DataSource.Count - 1);
			if (ValueChangedOnItemMoved)
				OnValueChanged();				
		}
		
		public event EventHandler ValueChanged;
		
		internal void OnValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, new EventArgs());
		}
		
		/// <summary>
		/// Ignores the passed value and returns the settings object that moves and checkbox edits
		/// have changed in place.
		/// </summary>
		public virtual object PrepareValueForSetToObj(object valueinObj)
		{
			return _sortingColumnSettings;
		}
		
		public virtual void SetValue(object[] vals, object[] senders)
		{
			// Only the first value is used, and one that is not a BOMTableColumnTypeSortSettings
			// sets the field to null. A null or empty array keeps the current settings but still
			// reloads the grid.
			if (vals!= null && vals.Any())
				_sortingColumnSettings = vals.First() as BOMTableColumnTypeSortSettings;
			InitContent();
		}
	
		
		/// <summary>
		/// ReadOnly is simply the inverse of Enabled.
		/// </summary>
		public bool ReadOnly {
			get { return !Enabled; }
			set { Enabled = !value; }
		}
		
		protected bool ValueChangedOnSelectAll 
		{
			get { return _valueChangedOnSelectAll; }
			set { _valueChangedOnSelectAll = value; }
		}
			
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Fields are cleared only when disposing and the designer container exists.
				if (components != null)
				{
					_sortingColumnSettings = null;
					this._binder = null;
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Designer generierter Code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the content of this method.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BOMTableColumnTypeSortSettingsEditor));
			this.flxColNames = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();			
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.barTop = new DevComponents.DotNetBar.Bar();
			this.btnTop = new DevComponents.DotNetBar.ButtonItem();
			this.btnUp = new DevComponents.DotNetBar.ButtonItem();
			this.btnDown = new DevComponents.DotNetBar.ButtonItem();
			this.btnBottom = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.flxColNames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barTop)).BeginInit();
			this.SuspendLayout();
			//
			// flxColNames
			//
			flxColNames.AllowDeselect = true;
			this.flxColNames.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.flxColNames.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.flxColNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.flxColNames.BackColor = System.Drawing.Color.WhiteSmoke;
			this.flxColNames.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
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
			this.barTop.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
									   this.btnTop,
									   this.btnUp,
									   this.btnDown,
									   this.btnBottom});
			this.barTop.ItemSpacing = 4;
			this.barTop.Location = new System.Drawing.Point(0, 0);
			this.barTop.Name = "barTop";
			this.barTop.PaddingLeft = 0;
			this.barTop.SaveLayoutChanges = false;
			this.barTop.Size = new System.Drawing.Size(371, 25);
			this.barTop.Stretch = true;
			this.barTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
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
			// BOMTableColumnTypeSortSettingsEditor
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.barTop);
			this.Controls.Add(this.flxColNames);
			this.Name = "BOMTableColumnTypeSortSettings";
			this.Size = new System.Drawing.Size(371, 183);
			((System.ComponentModel.ISupportInitialize)(this.flxColNames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barTop)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		public class FlexBinderTypeNameBool : FlexBinderRowUpdatable<IUpdatableReportable<BoolStringString>, BoolStringString>
		{
			private int _checkCol;
			private int _nameCol;
			
			protected BOMTableColumnTypeSortSettingsEditor _editor;

			protected override void SetupGridEvents()
			{
				base.SetupGridEvents();
				
				// Adds a named light-gray style after the base event setup.
				_grid.Styles.Add("CUSTOM_COLOR").BackColor = System.Drawing.Color.LightGray;
			}

			protected override string GetSortingIdentifier()
			{
				return this.ToString();
			}
			
			protected override RowData<BoolStringString> CreateNewRowData(BoolStringString D)
			{
				return new RowData<BoolStringString>(D, 0);
			}
			
			protected override void SetColumns()
			{
				// The check column is added before the name column, and both indices are stored
				// before base.SetColumns runs.
				Column col = _grid.Cols.Add();
				col.Name = "Checked";
				col.Caption = "";
				col.DataType = typeof(bool);
				col.AllowEditing = true;
				col.Width = 30;
				col.AllowResizing = false;
				_checkCol = col.Index;

				col = _grid.Cols.Add();
				col.Name ="Name";
				col.Caption = Singleton<LRS>.Instance["Types", "Types"];;				
				col.AllowEditing = false;
				_nameCol = col.Index;

				base.SetColumns();
			}

			public override void AutosizeGrid()
			{
				_grid.AutoSizeCol(1);
			}
			
			protected override void SetRowData(BoolStringString data, Row R, RowData<BoolStringString> RD)
			{
				R[_checkCol] = data.BoolValue;
				// String2Value is passed as both the key and the third argument of the Studio
				// lookup.
				R[_nameCol] = Singleton<LRS>.Instance["Studio", data.String2Value, data.String2Value];
			}
			
			/// <summary>
			/// Only the Checked column writes back to the item, and the method returns true for
			/// every column.
			/// </summary>
			protected override bool UpdateValue(BoolStringString data, string columnName, object value, int row, int col)
			{
				if (columnName == "Checked")
				{
					data.BoolValue = (bool)value;
				}
				return true;
			}
			
			protected int CheckColumn
			{
				get { return _checkCol; }
			}
			
			protected int NameColumn
			{
				get { return _nameCol; }
			}
			
			public BOMTableColumnTypeSortSettingsEditor Editor {
				get {
					return _editor;
				}
				set {
					_editor = value;
				}
			}
			
			public FlexBinderTypeNameBool()
			{
			}
		}
	}
}
