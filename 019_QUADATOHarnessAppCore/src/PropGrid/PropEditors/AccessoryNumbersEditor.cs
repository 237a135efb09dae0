/*
 * A property-bar editor that shows a list of BomNoLibName entries in a grid and lets the user
 * change each entry's BomNo while keeping every number unique. SetValue accepts one
 * AccessoryBomNumbers value, keeps one entry per BomNo, sorts the entries and loads them through a
 * BomNoLibNameBinder wrapped around a BomNoLibNameReportable. The binder holds the set of all BOM
 * numbers, rejects edits that would duplicate one, and reports accepted edits, which the editor
 * forwards as ValueChanged. PrepareValueForSetToObj then rebuilds an AccessoryBomNumbers from the
 * binder's rows and number set, so SetValue must have created the binder first. AddFilterLine is a
 * separate small control whose single button invokes a caller-supplied action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public class AccessoryNumbersEditor : UserControl, IPropertyBarControl
    {
		private List<BomNoLibName>? _accessoryBomNoLibNames;
		private BomNoLibNameBinder? binder;
		private bool _readOnly;

		private System.ComponentModel.IContainer? components;

		private FlexFlexGrid accessoryNoGrid;

		public AccessoryNumbersEditor()
		{
			InitializeComponent();
			// With no fixed column, grid column 0 is the first data column, which matches the
			// R[0]/R[1] indices that SetRowData writes.
			accessoryNoGrid.Cols.Fixed = 0;
			_readOnly = false;
		}

		public event EventHandler? ValueChanged;

		public void SetValue(Object[] vals, Object[] senders)
		{
			// Exactly one value and one sender, with the value an AccessoryBomNumbers, are
			// required; anything else, such as a multi-selection of two objects, only marks the
			// editor read-only and leaves the grid as it was.
			if (vals.Length != 1 || senders.Length != 1 || vals[0] is not AccessoryBomNumbers accessoryBomNumbers)
			{
				_readOnly = true;
				return;
			}

			List<BomNoLibName> mastersAccessories = accessoryBomNumbers.MastersAccessories;
			_readOnly = false;
			// Grouping by BomNo keeps the first entry for each number, so entries numbered "A",
			// "A", "B" become two rows.
			var masterAccessoryBomNoLibNames = mastersAccessories.GroupBy(item => item.BomNo).Select(group => group.FirstOrDefault()).WhereNotNull();

			_accessoryBomNoLibNames = new List<BomNoLibName>(masterAccessoryBomNoLibNames);

			var compareValues = Common.StringComparer.StringComparer.TextNumberComparer(Thread.CurrentThread.CurrentCulture, new Char[] { }, true, true);
			// Rows are ordered by BomNo using the comparer built from the current thread's
			// culture.
			_accessoryBomNoLibNames.Sort((item1, item2) => compareValues.Compare(item1.BomNo, item2.BomNo));

			// The binder and its handler subscription are created only on the first successful
			// call, so later calls just replace the number set and do not add the handler again.
			if (binder == null)
			{
				binder = new BomNoLibNameBinder(accessoryBomNumbers.AllBomNumbers)
				{
					Grid = accessoryNoGrid
				};
				binder.BomNumberChanged += Binder_BomNumberChanged;
			}
			else
			{
				binder.SetAllBomNumbers(accessoryBomNumbers.AllBomNumbers);
			}
			var mastersReportable = new BomNoLibNameReportable(_accessoryBomNoLibNames);

			binder.DataSource = mastersReportable;
			binder.Load();
		}

		private void Binder_BomNumberChanged(object? sender, EventArgs eventArgs)
		{
			ValueChanged?.Invoke(this, new EventArgs());
		}

		public Object PrepareValueForSetToObj(Object valueinObj)
		{
			List<BomNoLibName> master = new List<BomNoLibName>();
			// Relies on SetValue having created the binder.
			foreach (var item in binder!.GetAllUserData()!)
			{
				master.Add(item);
			}
			// The number set is copied into a new HashSet and includes any renames accepted by
			// UpdateValue.
			return new AccessoryBomNumbers() { MastersAccessories = master, AllBomNumbers = binder.AllBomNumbers.ToHashSet() };
		}

		public bool ReadOnly
		{
			get { return _readOnly; }
			set { _readOnly = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.accessoryNoGrid = new FlexFlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.accessoryNoGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// accessoryNoGrid
			// 
			this.accessoryNoGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.accessoryNoGrid.Location = new System.Drawing.Point(0, 0);
			this.accessoryNoGrid.Name = "accessoryNoGrid";
			this.accessoryNoGrid.Size = new System.Drawing.Size(150, 150);
			this.accessoryNoGrid.TabIndex = 0;
			// 
			// AccessoryNumbersEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.accessoryNoGrid);
			this.Name = "AccessoryNumbersEditor";
			((System.ComponentModel.ISupportInitialize)(this.accessoryNoGrid)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}

	class BomNoLibNameReportable : IReportable<BomNoLibName>
	{
		private List<BomNoLibName> _bomNoLibNames;

		public BomNoLibNameReportable(IEnumerable<BomNoLibName> bomNoLibNames)
		{
			_bomNoLibNames = bomNoLibNames.ToList();
		}

		public IEnumerable<BomNoLibName> Iterator
		{
			get
			{
				return _bomNoLibNames.AsReadOnly();
			}
		}

		public int Count
		{
			get
			{
				return _bomNoLibNames.Count;
			}
		}

		public event EventHandler? DataChanged;

		public void OnDataChange()
		{
			DataChanged?.Invoke(this, new EventArgs());
		}
	}

	class BomNoLibNameBinder : FlexBinderRowEditable<IReportable<BomNoLibName>, BomNoLibName>
	{
		public event EventHandler? BomNumberChanged;

		private HashSet<string> _allBomNumbers;

		public BomNoLibNameBinder(IEnumerable<string>? allBomNumbers)
		{
			// A null argument gives an empty set.
			_allBomNumbers = allBomNumbers != null ? allBomNumbers.ToHashSet<string>() : new HashSet<string>();
		}

		public void SetAllBomNumbers(IEnumerable<string>? bomNumbers)
		{
			if (bomNumbers != null)
			{
				_allBomNumbers = bomNumbers.ToHashSet<string>();
			}
			else
			{
				// A null argument empties the existing set rather than keeping the previous
				// numbers.
				_allBomNumbers.Clear();
			}
		}

		#region Abstract implementation

		protected override void SetColumns()
		{
			base.SetColumns();
			// BomNo is the only editable column; SetRowData fills the second column from
			// LibraryName.
			base.AddColumn("BomNo", LRS.Instance["BomNo", "No."], typeof(string), 10, isReadOnly: false, allowMerging: true);
			base.AddColumn("PartNumber", LRS.Instance["PartNumber", "Part number"], typeof(string), 10, isReadOnly: true);
		}

		protected override string GetSortingIdentifier()
		{
			return string.Empty;
		}
		protected override bool UpdateValue(BomNoLibName data, string columnName, object value, int row, int col)
		{
			base.UpdateValue(data, columnName, value, row, col);

			// Only a non-blank string entered in the BomNo column is processed; every other edit
			// returns false without raising BomNumberChanged.
			if (columnName != "BomNo" || value is not string bomNumberNew || bomNumberNew.IsNullOrWhiteSpace())
			{
				return false;
			}

			// A number already in use is refused by writing the row's old BomNo back into the
			// cell: with numbers {"1","2"}, changing "1" to "2" shows "1" again.
			if (_allBomNumbers.Contains(bomNumberNew))
            {
				Grid[row, col] = data.BomNo;
				return false;
			}
            else
            {
				// The old number is released before the new one is added, so the set tracks
				// current numbers: {"1","2"} with "1" renamed to "3" becomes {"2","3"}.
				_allBomNumbers.Remove(data.BomNo);
				data.BomNo = value as string;
				_allBomNumbers.Add(bomNumberNew);
			}
			BomNumberChanged?.Invoke(this, new EventArgs());

			return true;
		}
		protected override void SetRowData(BomNoLibName data, Row R, RowData<BomNoLibName> RD)
		{
			R[0] = data.BomNo;
			R[1] = data.LibraryName;

			RD.Data = data;	// set the database entry into the data 
		}

		protected override RowData<BomNoLibName>? CreateNewRowData(BomNoLibName D)
		{
			return new RowData<BomNoLibName>(D, 1);
		}

		public IEnumerable<string> AllBomNumbers { get { return _allBomNumbers.AsReadOnly(); } }

		#endregion Abstract implementation
	}

	public class AddFilterLine : UserControl
	{
		protected Action? _addHandler = null;

		private System.ComponentModel.IContainer? components;

		public AddFilterLine(Action? addHandler)
		{
			InitializeComponent();

			_addHandler = addHandler;
            addItemButton.Tooltip = LRS.Instance["Studio", "AddFilterItemButtonTooltip", "AddFilterItemButtonTooltip"];

			Tag = this;
		}

		private void AddItemButton_Click(object sender, EventArgs e)
		{
			// With a null handler a click does nothing.
			_addHandler?.Invoke();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Dropping the handler on dispose releases the reference to the caller's action.
			_addHandler = null;
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.addItemButton = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.SuspendLayout();
			// 
			// addItemButton
			// 
			this.addItemButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.addItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addItemButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.addItemButton.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Add1;
			this.addItemButton.IsControlInvalid = false;
			this.addItemButton.Location = new System.Drawing.Point(110, 3);
			this.addItemButton.Name = "addItemButton";
			this.addItemButton.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
			this.addItemButton.Size = new System.Drawing.Size(49, 21);
			this.addItemButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.addItemButton.SymbolSize = 11F;
			this.addItemButton.TabIndex = 5;
			this.addItemButton.Tooltip = "Add item";
			this.addItemButton.Click += new System.EventHandler(this.AddItemButton_Click);
			// 
			// AddFilterLine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Controls.Add(this.addItemButton);
			this.Name = "AddFilterLine";
			this.Size = new System.Drawing.Size(162, 27);
			this.ResumeLayout(false);

		}

		#endregion

		private QUADATO.Harness.Primitives.StdControls.ButtonStd addItemButton;
	}
}
