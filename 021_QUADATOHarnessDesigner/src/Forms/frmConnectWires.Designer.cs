namespace QUADATO.Harness.Designer.Forms
{
	public partial class frmConnectWires
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConnectWires));
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            this.grpWires = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.btnAddEnd = new DevComponents.DotNetBar.ButtonX();
            this.grdWires = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.btnDelEnd = new DevComponents.DotNetBar.ButtonX();
            this.btnDelStart = new DevComponents.DotNetBar.ButtonX();
            this.btnAddStart = new DevComponents.DotNetBar.ButtonX();
            this.grpPinsStart = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.grdPinsStart = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.btnDelDummyPinStart = new DevComponents.DotNetBar.ButtonX();
            this.btnAddDummyPinStart = new DevComponents.DotNetBar.ButtonX();
            this.grpPinsEnd = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.grdPinsEnd = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.btnDelDummyPinEnd = new DevComponents.DotNetBar.ButtonX();
            this.btnAddDummyPinEnd = new DevComponents.DotNetBar.ButtonX();
            this.tlpGrids = new System.Windows.Forms.TableLayoutPanel();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.grpWires.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWires)).BeginInit();
            this.grpPinsStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPinsStart)).BeginInit();
            this.grpPinsEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPinsEnd)).BeginInit();
            this.tlpGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(740, 410);
            this.langRes1.SetLRSable(this.btnCancel, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 28);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "!Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnOK.Location = new System.Drawing.Point(626, 410);
            this.langRes1.SetLRSable(this.btnOK, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 28);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "!OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // helpProvider1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            // 
            // grpWires
            // 
            this.grpWires.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpWires.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpWires.Controls.Add(this.btnAddEnd);
            this.grpWires.Controls.Add(this.grdWires);
            this.grpWires.Controls.Add(this.btnDelEnd);
            this.grpWires.Controls.Add(this.btnDelStart);
            this.grpWires.Controls.Add(this.btnAddStart);
            this.grpWires.DrawTitleBox = false;
            this.grpWires.Location = new System.Drawing.Point(251, 3);
            this.langRes1.SetLRSable(this.grpWires, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpWires.Name = "grpWires";
            this.grpWires.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpWires.Size = new System.Drawing.Size(325, 386);
            // 
            // 
            // 
            this.grpWires.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpWires.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpWires.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWires.Style.BorderBottomWidth = 1;
            this.grpWires.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpWires.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWires.Style.BorderLeftWidth = 1;
            this.grpWires.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWires.Style.BorderRightWidth = 1;
            this.grpWires.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWires.Style.BorderTopWidth = 1;
            this.grpWires.Style.Class = "";
            this.grpWires.Style.CornerDiameter = 4;
            this.grpWires.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpWires.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpWires.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpWires.StyleMouseDown.Class = "";
            this.grpWires.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpWires.StyleMouseOver.Class = "";
            this.grpWires.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpWires.TabIndex = 12;
            this.grpWires.Text = "!Unconnected Wires";
            // 
            // btnAddEnd
            // 
            this.btnAddEnd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddEnd.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnAddEnd.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_Right;
            this.btnAddEnd.Location = new System.Drawing.Point(262, 337);
            this.langRes1.SetLRSable(this.btnAddEnd, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnAddEnd.Name = "btnAddEnd";
            this.btnAddEnd.Size = new System.Drawing.Size(50, 28);
            this.btnAddEnd.TabIndex = 19;
            this.btnAddEnd.Click += new System.EventHandler(this.btnAddEnd_Click);
            // 
            // grdWires
            // 
            this.grdWires.AllowDeselect = false;
            this.grdWires.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdWires.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdWires.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdWires.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grdWires.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.grdWires.ColumnInfo = "10,0,0,0,0,90,Columns:";
            this.grdWires.ExtendLastCol = true;
            this.grdWires.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdWires.Location = new System.Drawing.Point(8, 5);
            this.langRes1.SetLRSable(this.grdWires, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.grdWires.Name = "grdWires";
            this.grdWires.Rows.DefaultSize = 18;
            this.grdWires.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdWires.Size = new System.Drawing.Size(305, 324);
            this.grdWires.StyleInfo = resources.GetString("grdWires.StyleInfo");
            this.grdWires.TabIndex = 6;
            this.grdWires.SelChange += new System.EventHandler(this.grdWires_SelChange);
            // 
            // btnDelEnd
            // 
            this.btnDelEnd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelEnd.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnDelEnd.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_Delete;
            this.btnDelEnd.Location = new System.Drawing.Point(206, 337);
            this.langRes1.SetLRSable(this.btnDelEnd, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnDelEnd.Name = "btnDelEnd";
            this.btnDelEnd.Size = new System.Drawing.Size(50, 28);
            this.btnDelEnd.TabIndex = 18;
            this.btnDelEnd.Click += new System.EventHandler(this.btnDelEnd_Click);
            // 
            // btnDelStart
            // 
            this.btnDelStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelStart.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnDelStart.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_Delete;
            this.btnDelStart.Location = new System.Drawing.Point(64, 337);
            this.langRes1.SetLRSable(this.btnDelStart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnDelStart.Name = "btnDelStart";
            this.btnDelStart.Size = new System.Drawing.Size(50, 28);
            this.btnDelStart.TabIndex = 18;
            this.btnDelStart.Click += new System.EventHandler(this.btnDelStart_Click);
            // 
            // btnAddStart
            // 
            this.btnAddStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddStart.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnAddStart.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_Left;
            this.btnAddStart.Location = new System.Drawing.Point(8, 337);
            this.langRes1.SetLRSable(this.btnAddStart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnAddStart.Name = "btnAddStart";
            this.btnAddStart.Size = new System.Drawing.Size(50, 28);
            this.btnAddStart.TabIndex = 18;
            this.btnAddStart.Click += new System.EventHandler(this.btnAddStart_Click);
            // 
            // grpPinsStart
            // 
            this.grpPinsStart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPinsStart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPinsStart.Controls.Add(this.grdPinsStart);
            this.grpPinsStart.Controls.Add(this.btnDelDummyPinStart);
            this.grpPinsStart.Controls.Add(this.btnAddDummyPinStart);
            this.grpPinsStart.DrawTitleBox = false;
            this.grpPinsStart.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.grpPinsStart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpPinsStart.Name = "grpPinsStart";
            this.grpPinsStart.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpPinsStart.Size = new System.Drawing.Size(242, 386);
            // 
            // 
            // 
            this.grpPinsStart.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPinsStart.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPinsStart.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPinsStart.Style.BorderBottomWidth = 1;
            this.grpPinsStart.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPinsStart.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPinsStart.Style.BorderLeftWidth = 1;
            this.grpPinsStart.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPinsStart.Style.BorderRightWidth = 1;
            this.grpPinsStart.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPinsStart.Style.BorderTopWidth = 1;
            this.grpPinsStart.Style.Class = "";
            this.grpPinsStart.Style.CornerDiameter = 4;
            this.grpPinsStart.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPinsStart.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPinsStart.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPinsStart.StyleMouseDown.Class = "";
            this.grpPinsStart.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPinsStart.StyleMouseOver.Class = "";
            this.grpPinsStart.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPinsStart.TabIndex = 13;
            this.grpPinsStart.Text = "!StartPins";
            // 
            // grdPinsStart
            // 
            this.grdPinsStart.AllowDeselect = true;
            this.grdPinsStart.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdPinsStart.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdPinsStart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPinsStart.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grdPinsStart.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.grdPinsStart.ColumnInfo = "10,0,0,0,0,90,Columns:";
            this.grdPinsStart.ExtendLastCol = true;
            this.grdPinsStart.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdPinsStart.Location = new System.Drawing.Point(8, 5);
            this.langRes1.SetLRSable(this.grdPinsStart, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.grdPinsStart.Name = "grdPinsStart";
            this.grdPinsStart.Rows.DefaultSize = 18;
            this.grdPinsStart.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdPinsStart.Size = new System.Drawing.Size(228, 324);
            this.grdPinsStart.StyleInfo = resources.GetString("grdPinsStart.StyleInfo");
            this.grdPinsStart.TabIndex = 16;
            this.grdPinsStart.SelChange += new System.EventHandler(this.grdPinsStart_SelChange);
            this.grdPinsStart.DoubleClick += new System.EventHandler(this.grdPinsStart_DoubleClick);
            // 
            // btnDelDummyPinStart
            // 
            this.btnDelDummyPinStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelDummyPinStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelDummyPinStart.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnDelDummyPinStart.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_Delete;
            this.btnDelDummyPinStart.Location = new System.Drawing.Point(41, 337);
            this.langRes1.SetLRSable(this.btnDelDummyPinStart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnDelDummyPinStart.Name = "btnDelDummyPinStart";
            this.btnDelDummyPinStart.Size = new System.Drawing.Size(28, 28);
            this.btnDelDummyPinStart.TabIndex = 15;
            this.btnDelDummyPinStart.Click += new System.EventHandler(this.btnDelDummyPinStart_Click);
            // 
            // btnAddDummyPinStart
            // 
            this.btnAddDummyPinStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddDummyPinStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddDummyPinStart.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnAddDummyPinStart.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_DummyPin;
            this.btnAddDummyPinStart.Location = new System.Drawing.Point(7, 337);
            this.langRes1.SetLRSable(this.btnAddDummyPinStart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnAddDummyPinStart.Name = "btnAddDummyPinStart";
            this.btnAddDummyPinStart.Size = new System.Drawing.Size(28, 28);
            this.btnAddDummyPinStart.TabIndex = 14;
            this.btnAddDummyPinStart.Click += new System.EventHandler(this.btnAddDummyPinStart_Click);
            // 
            // grpPinsEnd
            // 
            this.grpPinsEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPinsEnd.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPinsEnd.Controls.Add(this.grdPinsEnd);
            this.grpPinsEnd.Controls.Add(this.btnDelDummyPinEnd);
            this.grpPinsEnd.Controls.Add(this.btnAddDummyPinEnd);
            this.grpPinsEnd.DrawTitleBox = false;
            this.grpPinsEnd.Location = new System.Drawing.Point(582, 3);
            this.langRes1.SetLRSable(this.grpPinsEnd, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpPinsEnd.Name = "grpPinsEnd";
            this.grpPinsEnd.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpPinsEnd.Size = new System.Drawing.Size(244, 386);
            // 
            // 
            // 
            this.grpPinsEnd.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPinsEnd.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPinsEnd.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPinsEnd.Style.BorderBottomWidth = 1;
            this.grpPinsEnd.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPinsEnd.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPinsEnd.Style.BorderLeftWidth = 1;
            this.grpPinsEnd.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPinsEnd.Style.BorderRightWidth = 1;
            this.grpPinsEnd.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPinsEnd.Style.BorderTopWidth = 1;
            this.grpPinsEnd.Style.Class = "";
            this.grpPinsEnd.Style.CornerDiameter = 4;
            this.grpPinsEnd.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPinsEnd.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPinsEnd.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPinsEnd.StyleMouseDown.Class = "";
            this.grpPinsEnd.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPinsEnd.StyleMouseOver.Class = "";
            this.grpPinsEnd.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPinsEnd.TabIndex = 17;
            this.grpPinsEnd.Text = "!StartPins";
            // 
            // grdPinsEnd
            // 
            this.grdPinsEnd.AllowDeselect = true;
            this.grdPinsEnd.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdPinsEnd.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdPinsEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPinsEnd.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grdPinsEnd.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.grdPinsEnd.ColumnInfo = "10,0,0,0,0,90,Columns:";
            this.grdPinsEnd.ExtendLastCol = true;
            this.grdPinsEnd.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdPinsEnd.Location = new System.Drawing.Point(8, 5);
            this.langRes1.SetLRSable(this.grdPinsEnd, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.grdPinsEnd.Name = "grdPinsEnd";
            this.grdPinsEnd.Rows.DefaultSize = 18;
            this.grdPinsEnd.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdPinsEnd.Size = new System.Drawing.Size(230, 324);
            this.grdPinsEnd.StyleInfo = resources.GetString("grdPinsEnd.StyleInfo");
            this.grdPinsEnd.TabIndex = 16;
            this.grdPinsEnd.SelChange += new System.EventHandler(this.grdPinsEnd_SelChange);
            this.grdPinsEnd.DoubleClick += new System.EventHandler(this.grdPinsEnd_DoubleClick);
            // 
            // btnDelDummyPinEnd
            // 
            this.btnDelDummyPinEnd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelDummyPinEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelDummyPinEnd.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnDelDummyPinEnd.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_Delete;
            this.btnDelDummyPinEnd.Location = new System.Drawing.Point(210, 337);
            this.langRes1.SetLRSable(this.btnDelDummyPinEnd, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnDelDummyPinEnd.Name = "btnDelDummyPinEnd";
            this.btnDelDummyPinEnd.Size = new System.Drawing.Size(28, 28);
            this.btnDelDummyPinEnd.TabIndex = 15;
            this.btnDelDummyPinEnd.Click += new System.EventHandler(this.btnDelDummyPinEnd_Click);
            // 
            // btnAddDummyPinEnd
            // 
            this.btnAddDummyPinEnd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddDummyPinEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddDummyPinEnd.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnAddDummyPinEnd.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_DummyPin;
            this.btnAddDummyPinEnd.Location = new System.Drawing.Point(177, 337);
            this.langRes1.SetLRSable(this.btnAddDummyPinEnd, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnAddDummyPinEnd.Name = "btnAddDummyPinEnd";
            this.btnAddDummyPinEnd.Size = new System.Drawing.Size(28, 28);
            this.btnAddDummyPinEnd.TabIndex = 14;
            this.btnAddDummyPinEnd.Click += new System.EventHandler(this.btnAddDummyPinEnd_Click);
            // 
            // tlpGrids
            // 
            this.tlpGrids.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpGrids.ColumnCount = 3;
            this.tlpGrids.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpGrids.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpGrids.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpGrids.Controls.Add(this.grpPinsStart, 0, 0);
            this.tlpGrids.Controls.Add(this.grpPinsEnd, 2, 0);
            this.tlpGrids.Controls.Add(this.grpWires, 1, 0);
            this.tlpGrids.Location = new System.Drawing.Point(12, 12);
            this.langRes1.SetLRSable(this.tlpGrids, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.tlpGrids.Name = "tlpGrids";
            this.tlpGrids.RowCount = 1;
            this.tlpGrids.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGrids.Size = new System.Drawing.Size(829, 392);
            this.tlpGrids.TabIndex = 18;
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "frmConnectWires";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // frmConnectWires
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(860, 450);
            this.Controls.Add(this.tlpGrids);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.helpProvider1.SetHelpKeyword(this, "WSP_Connecting_Disconnecting_Wires_Pins.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "WSP_Connecting_Disconnecting_Wires_Pins.htm");
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 34);
            this.Name = "frmConnectWires";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "!ConnectWires";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmConnectWires_FormClosed);
            this.grpWires.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWires)).EndInit();
            this.grpPinsStart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPinsStart)).EndInit();
            this.grpPinsEnd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPinsEnd)).EndInit();
            this.tlpGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion

        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private QUADATO.Harness.Core.FlexHelpProvider helpProvider1;
        private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpWires;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid grdWires;
        private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpPinsStart;
        private DevComponents.DotNetBar.ButtonX btnDelDummyPinStart;
        private DevComponents.DotNetBar.ButtonX btnAddDummyPinStart;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid grdPinsStart;
        private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpPinsEnd;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid grdPinsEnd;
        private DevComponents.DotNetBar.ButtonX btnDelDummyPinEnd;
        private DevComponents.DotNetBar.ButtonX btnAddDummyPinEnd;
        private DevComponents.DotNetBar.ButtonX btnAddEnd;
        private DevComponents.DotNetBar.ButtonX btnDelEnd;
        private DevComponents.DotNetBar.ButtonX btnDelStart;
        private DevComponents.DotNetBar.ButtonX btnAddStart;
        private System.Windows.Forms.TableLayoutPanel tlpGrids;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
    }
}
