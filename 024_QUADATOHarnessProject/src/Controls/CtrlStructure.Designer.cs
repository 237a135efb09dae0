namespace QUADATO.Harness.Project.Controls
{
    public partial class CtrlStructure : QUADATO.Harness.AppCore.Controls.CtrlApplicationInvoker
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlStructure));
            this.alpBaseLC.Parent = this;
            this.acTest = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acRev = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acUpdate = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.ctmActions = new DevComponents.DotNetBar.ButtonItem();
            this.ctmOpen = new DevComponents.DotNetBar.ButtonItem();
            this.ctmAdd = new DevComponents.DotNetBar.ButtonItem();
            this.ctmRename = new DevComponents.DotNetBar.ButtonItem();
            this.ctmCompareTo = new DevComponents.DotNetBar.ButtonItem();
            this.ctmRestore = new DevComponents.DotNetBar.ButtonItem();
            this.ctmDelete = new DevComponents.DotNetBar.ButtonItem();
            this.ctmExport = new DevComponents.DotNetBar.ButtonItem();
            this.ctmImport = new DevComponents.DotNetBar.ButtonItem();
            this.ctmRevision = new DevComponents.DotNetBar.ButtonItem();
            this.ctmPromote = new DevComponents.DotNetBar.ButtonItem();
            this.cmtUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpen = new DevComponents.DotNetBar.ButtonItem();
            this.btnAdd = new DevComponents.DotNetBar.ButtonItem();
            this.btnRename = new DevComponents.DotNetBar.ButtonItem();
            this.btnRestore = new DevComponents.DotNetBar.ButtonItem();
            this.btnDelete = new DevComponents.DotNetBar.ButtonItem();
            this.btnImport = new DevComponents.DotNetBar.ButtonItem();
            this.btnExport = new DevComponents.DotNetBar.ButtonItem();
            this.btnRevision = new DevComponents.DotNetBar.ButtonItem();
            this.btnPromote = new DevComponents.DotNetBar.ButtonItem();
            this.btnCompare = new DevComponents.DotNetBar.ButtonItem();
            this.btnUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.tlpStructure = new System.Windows.Forms.TableLayoutPanel();
            this.grbStructure = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.flxStructure = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGridTreeSupport();
            this.barStructure = new DevComponents.DotNetBar.Bar();
            this.imlCommands = new System.Windows.Forms.ImageList(this.components);
            this.cmbActions = new DevComponents.DotNetBar.ContextMenuBar();
            this.grbPreview = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.imvPreview = new QUADATO.Harness.Primitives.Previews.PreviewManager();
            this.grbCustomProps = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.cpropProject = new QUADATO.Harness.AppCore.Controls.CustomPCtrl();
            this.imlStructure = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.tlpStructure.SuspendLayout();
            this.grbStructure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flxStructure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barStructure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbActions)).BeginInit();
            this.grbPreview.SuspendLayout();
            this.pnlPreview.SuspendLayout();
            this.grbCustomProps.SuspendLayout();
            this.SuspendLayout();
            // 
            // langRes1
            // 
            this.langRes1.SetLRSable(this._toolTipInfo, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // alpBaseLC
            // 
            this.alpBaseLC.Actions.Add(this.acTest);
            this.alpBaseLC.Actions.Add(this.acRev);
            this.alpBaseLC.Actions.Add(this.acUpdate);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "CtrlStructure";
            this.langRes1.Namespace = "Project";
            // 
            // acCmdRecord
            // 
            this.acCmdRecord.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdRecord, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // acCmdPlay
            // 
            this.acCmdPlay.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdPlay, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // acCmdPlayOne
            // 
            this.acCmdPlayOne.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdPlayOne, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // acCmdStop
            // 
            this.acCmdStop.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdStop, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // acTest
            // 
            this.acTest.CParent = this.components;
            this.acTest.LRSable = false;
            this.langRes1.SetLRSable(this.acTest, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.acTest.Name = "acTest";
            this.acTest.Text = "Test";
            this.acTest.ToolTipText = "Test";
            this.acTest.Execute += new System.EventHandler(this.acTest_Execute);
            // 
            // acRev
            // 
            this.acRev.CParent = this.components;
            this.acRev.LRSable = false;
            this.langRes1.SetLRSable(this.acRev, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.acRev.Name = "acRev";
            this.acRev.Text = "RevCreator";
            this.acRev.ToolTipText = "Change Creator of all revisions in project";
            this.acRev.Execute += new System.EventHandler(this.acRev_Execute);
            // 
            // acUpdate
            // 
            this.acUpdate.CParent = this.components;
            this.langRes1.SetLRSable(this.acUpdate, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.acUpdate.Name = "acUpdate";
            this.acUpdate.Text = "Update";
            this.acUpdate.ToolTipText = "UpdateTooltip";
            this.acUpdate.Execute += new System.EventHandler(this.acUpdate_Execute);
            // 
            // ctmActions
            // 
            this.alpBaseLC.SetAction(this.ctmActions, null);
            this.ctmActions.AutoExpandOnClick = true;
            this.langRes1.SetLRSable(this.ctmActions, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmActions.Name = "ctmActions";
            this.ctmActions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ctmOpen,
            this.ctmAdd,
            this.ctmRename,
            this.ctmCompareTo,
            this.ctmRestore,
            this.ctmDelete,
            this.ctmExport,
            this.ctmImport,
            this.ctmRevision,
            this.ctmPromote,
            this.cmtUpdate});
            this.ctmActions.Tag = "noLRS";
            this.ctmActions.Text = "ctmActions";
            // 
            // ctmOpen
            // 
            this.alpBaseLC.SetAction(this.ctmOpen, null);
            this.ctmOpen.ImageIndex = 0;
            this.langRes1.SetLRSable(this.ctmOpen, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmOpen.Name = "ctmOpen";
            this.ctmOpen.Text = "Open";
            this.ctmOpen.Click += new System.EventHandler(this.ctmOpen_Click);
            // 
            // ctmAdd
            // 
            this.alpBaseLC.SetAction(this.ctmAdd, null);
            this.ctmAdd.ImageIndex = 1;
            this.langRes1.SetLRSable(this.ctmAdd, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmAdd.Name = "ctmAdd";
            this.ctmAdd.Text = "Add";
            this.ctmAdd.Click += new System.EventHandler(this.ctmAdd_Click);
            // 
            // ctmRename
            // 
            this.alpBaseLC.SetAction(this.ctmRename, null);
            this.ctmRename.ImageIndex = 2;
            this.langRes1.SetLRSable(this.ctmRename, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmRename.Name = "ctmRename";
            this.ctmRename.Text = "Rename";
            this.ctmRename.Click += new System.EventHandler(this.ctmRename_Click);
            // 
            // ctmCompareTo
            // 
            this.alpBaseLC.SetAction(this.ctmCompareTo, null);
            this.ctmCompareTo.ImageIndex = 9;
            this.langRes1.SetLRSable(this.ctmCompareTo, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmCompareTo.Name = "ctmCompareTo";
            this.ctmCompareTo.Text = "#CompareTo";
            this.ctmCompareTo.Click += new System.EventHandler(this.ctmCompare_Click);
            // 
            // ctmRestore
            // 
            this.alpBaseLC.SetAction(this.ctmRestore, null);
            this.ctmRestore.ImageIndex = 3;
            this.langRes1.SetLRSable(this.ctmRestore, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmRestore.Name = "ctmRestore";
            this.ctmRestore.Text = "Restore";
            this.ctmRestore.Click += new System.EventHandler(this.ctmRestore_Click);
            // 
            // ctmDelete
            // 
            this.alpBaseLC.SetAction(this.ctmDelete, null);
            this.ctmDelete.ImageIndex = 4;
            this.langRes1.SetLRSable(this.ctmDelete, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmDelete.Name = "ctmDelete";
            this.ctmDelete.Text = "Delete";
            this.ctmDelete.Click += new System.EventHandler(this.ctmDelete_Click);
            // 
            // ctmExport
            // 
            this.alpBaseLC.SetAction(this.ctmExport, null);
            this.ctmExport.BeginGroup = true;
            this.ctmExport.ImageIndex = 5;
            this.langRes1.SetLRSable(this.ctmExport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmExport.Name = "ctmExport";
            this.ctmExport.Text = "Export";
            this.ctmExport.Click += new System.EventHandler(this.ctmExport_Click);
            // 
            // ctmImport
            // 
            this.alpBaseLC.SetAction(this.ctmImport, null);
            this.ctmImport.ImageIndex = 6;
            this.langRes1.SetLRSable(this.ctmImport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmImport.Name = "ctmImport";
            this.ctmImport.Text = "Import";
            this.ctmImport.Click += new System.EventHandler(this.ctmImport_Click);
            // 
            // ctmRevision
            // 
            this.alpBaseLC.SetAction(this.ctmRevision, null);
            this.ctmRevision.BeginGroup = true;
            this.ctmRevision.ImageIndex = 7;
            this.langRes1.SetLRSable(this.ctmRevision, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmRevision.Name = "ctmRevision";
            this.ctmRevision.Text = "Revision";
            this.ctmRevision.Click += new System.EventHandler(this.ctmRevision_Click);
            // 
            // ctmPromote
            // 
            this.alpBaseLC.SetAction(this.ctmPromote, null);
            this.ctmPromote.ImageIndex = 8;
            this.langRes1.SetLRSable(this.ctmPromote, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.ctmPromote.Name = "ctmPromote";
            this.ctmPromote.Text = "Promote";
            this.ctmPromote.Click += new System.EventHandler(this.ctmPromote_Click);
            // 
            // cmtUpdate
            // 
            this.alpBaseLC.SetAction(this.cmtUpdate, this.acUpdate);
            this.cmtUpdate.ImageIndex = 10;
            this.cmtUpdate.Name = "cmtUpdate";
            this.cmtUpdate.Text = "Update";
            this.cmtUpdate.Tooltip = "UpdateTooltip";
            // 
            // btnOpen
            // 
            this.alpBaseLC.SetAction(this.btnOpen, null);
            this.btnOpen.ImageIndex = 0;
            this.langRes1.SetLRSable(this.btnOpen, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = "OpenX";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnAdd
            // 
            this.alpBaseLC.SetAction(this.btnAdd, null);
            this.btnAdd.ImageIndex = 1;
            this.langRes1.SetLRSable(this.btnAdd, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "AddX";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRename
            // 
            this.alpBaseLC.SetAction(this.btnRename, null);
            this.btnRename.ImageIndex = 2;
            this.langRes1.SetLRSable(this.btnRename, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnRename.Name = "btnRename";
            this.btnRename.Text = "RenameX";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // btnRestore
            // 
            this.alpBaseLC.SetAction(this.btnRestore, null);
            this.btnRestore.ImageIndex = 3;
            this.langRes1.SetLRSable(this.btnRestore, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Text = "RestoreX";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnDelete
            // 
            this.alpBaseLC.SetAction(this.btnDelete, null);
            this.btnDelete.ImageIndex = 4;
            this.langRes1.SetLRSable(this.btnDelete, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "DeleteX";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnImport
            // 
            this.alpBaseLC.SetAction(this.btnImport, null);
            this.btnImport.ImageIndex = 6;
            this.langRes1.SetLRSable(this.btnImport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.alpBaseLC.SetAction(this.btnExport, null);
            this.btnExport.ImageIndex = 5;
            this.langRes1.SetLRSable(this.btnExport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnRevision
            // 
            this.alpBaseLC.SetAction(this.btnRevision, null);
            this.btnRevision.ImageIndex = 7;
            this.langRes1.SetLRSable(this.btnRevision, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnRevision.Name = "btnRevision";
            this.btnRevision.Text = "Revision";
            this.btnRevision.Click += new System.EventHandler(this.btnRevision_Click);
            // 
            // btnPromote
            // 
            this.alpBaseLC.SetAction(this.btnPromote, null);
            this.btnPromote.ImageIndex = 8;
            this.langRes1.SetLRSable(this.btnPromote, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnPromote.Name = "btnPromote";
            this.btnPromote.Text = "Promote";
            this.btnPromote.Click += new System.EventHandler(this.btnPromote_Click);
            // 
            // btnCompare
            // 
            this.alpBaseLC.SetAction(this.btnCompare, null);
            this.btnCompare.ImageIndex = 9;
            this.langRes1.SetLRSable(this.btnCompare, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Text = "#Compare";
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // btnUpdate
            // 
            this.alpBaseLC.SetAction(this.btnUpdate, this.acUpdate);
            this.btnUpdate.ImageIndex = 10;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Tooltip = "UpdateTooltip";
            // 
            // tlpStructure
            // 
            this.tlpStructure.ColumnCount = 2;
            this.tlpStructure.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpStructure.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 256F));
            this.tlpStructure.Controls.Add(this.grbStructure, 0, 0);
            this.tlpStructure.Controls.Add(this.grbPreview, 1, 0);
            this.tlpStructure.Controls.Add(this.grbCustomProps, 1, 1);
            this.tlpStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpStructure.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.tlpStructure, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.tlpStructure.Name = "tlpStructure";
            this.tlpStructure.Padding = new System.Windows.Forms.Padding(13);
            this.tlpStructure.RowCount = 2;
            this.tlpStructure.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 256F));
            this.tlpStructure.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpStructure.Size = new System.Drawing.Size(1107, 511);
            this.tlpStructure.TabIndex = 0;
            // 
            // grbStructure
            // 
            this.grbStructure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grbStructure.Controls.Add(this.flxStructure);
            this.grbStructure.Controls.Add(this.barStructure);
            this.grbStructure.Controls.Add(this.cmbActions);
            this.grbStructure.DisabledBackColor = System.Drawing.Color.Empty;
            this.grbStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbStructure.DrawTitleBox = false;
            this.grbStructure.IsControlInvalid = false;
            this.grbStructure.Location = new System.Drawing.Point(16, 16);
            this.langRes1.SetLRSable(this.grbStructure, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grbStructure.Name = "grbStructure";
            this.grbStructure.Padding = new System.Windows.Forms.Padding(12);
            this.tlpStructure.SetRowSpan(this.grbStructure, 2);
            this.grbStructure.Size = new System.Drawing.Size(819, 479);
            // 
            // 
            // 
            this.grbStructure.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbStructure.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbStructure.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbStructure.Style.BorderBottomWidth = 1;
            this.grbStructure.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbStructure.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbStructure.Style.BorderLeftWidth = 1;
            this.grbStructure.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbStructure.Style.BorderRightWidth = 1;
            this.grbStructure.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbStructure.Style.BorderTopWidth = 1;
            this.grbStructure.Style.CornerDiameter = 4;
            this.grbStructure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbStructure.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbStructure.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbStructure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            // 
            // 
            // 
            this.grbStructure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbStructure.TabIndex = 0;
            this.grbStructure.Text = "Project structure";
            // 
            // flxStructure
            // 
            this.flxStructure.AllowDeselect = true;
            this.flxStructure.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxStructure.AllowEditing = false;
            this.flxStructure.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flxStructure.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.flxStructure.ColumnInfo = "4,0,0,0,0,85,Columns:";
            this.cmbActions.SetContextMenuEx(this.flxStructure, this.ctmActions);
            this.flxStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flxStructure.DoubleClickTreeBehaviour = true;
            this.flxStructure.ExtendLastCol = true;
            this.flxStructure.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxStructure.IsControlInvalid = false;
            this.flxStructure.Location = new System.Drawing.Point(12, 38);
            this.langRes1.SetLRSable(this.flxStructure, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.flxStructure.Name = "flxStructure";
            this.flxStructure.Rows.Count = 10;
            this.flxStructure.Rows.DefaultSize = 17;
            this.flxStructure.Rows.Fixed = 0;
            this.flxStructure.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.flxStructure.Size = new System.Drawing.Size(793, 412);
            this.flxStructure.StyleInfo = resources.GetString("flxStructure.StyleInfo");
            this.flxStructure.TabIndex = 0;
            this.flxStructure.Tree.Column = 0;
            this.flxStructure.BeforeDoubleClickCollapse += new System.EventHandler(this.flxStructure_BeforeDoubleClickCollapse);
            this.flxStructure.AfterDoubleClickCollapse += new System.EventHandler(this.flxStructure_AfterDoubleClickCollapse);
            this.flxStructure.SelChange += new System.EventHandler(this.flxStructure_SelChange);
            this.flxStructure.DoubleClick += new System.EventHandler(this.flxStructure_DoubleClick);
            this.flxStructure.Enter += new System.EventHandler(this.flxStructure_Enter);
            this.flxStructure.KeyDown += new System.Windows.Forms.KeyEventHandler(this.flxStructure_KeyDown);
            // 
            // barStructure
            // 
            this.barStructure.DisabledImagesGrayScale = false;
            this.barStructure.Dock = System.Windows.Forms.DockStyle.Top;
            this.barStructure.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barStructure.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barStructure.Images = this.imlCommands;
            this.barStructure.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOpen,
            this.btnAdd,
            this.btnRename,
            this.btnRestore,
            this.btnDelete,
            this.btnImport,
            this.btnExport,
            this.btnRevision,
            this.btnPromote,
            this.btnCompare,
            this.btnUpdate});
            this.barStructure.Location = new System.Drawing.Point(12, 12);
            this.langRes1.SetLRSable(this.barStructure, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.barStructure.Name = "barStructure";
            this.barStructure.PaddingBottom = 2;
            this.barStructure.RoundCorners = false;
            this.barStructure.Size = new System.Drawing.Size(793, 26);
            this.barStructure.Stretch = true;
            this.barStructure.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barStructure.TabIndex = 8;
            this.barStructure.TabStop = false;
            this.barStructure.Text = "bar1";
            // 
            // imlCommands
            // 
            this.imlCommands.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlCommands.ImageStream")));
            this.langRes1.SetLRSable(this.imlCommands, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.imlCommands.TransparentColor = System.Drawing.Color.Transparent;
            this.imlCommands.Images.SetKeyName(0, "16_Open.ico");
            this.imlCommands.Images.SetKeyName(1, "16_Add.ico");
            this.imlCommands.Images.SetKeyName(2, "16_Rename.ico");
            this.imlCommands.Images.SetKeyName(3, "16_Restore.ico");
            this.imlCommands.Images.SetKeyName(4, "32_Delete.ico");
            this.imlCommands.Images.SetKeyName(5, "16_CopyDoc.ico");
            this.imlCommands.Images.SetKeyName(6, "16_PasteDoc.ico");
            this.imlCommands.Images.SetKeyName(7, "16_Create Revision.ico");
            this.imlCommands.Images.SetKeyName(8, "16_promote_revised_doc.ico");
            this.imlCommands.Images.SetKeyName(9, "16-Compare_Doc2.ico");
            this.imlCommands.Images.SetKeyName(10, "16_UpdateNailboard.ico");
            // 
            // cmbActions
            // 
            this.cmbActions.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbActions.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbActions.Images = this.imlCommands;
            this.cmbActions.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ctmActions});
            this.cmbActions.Location = new System.Drawing.Point(40, 77);
            this.langRes1.SetLRSable(this.cmbActions, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cmbActions.Name = "cmbActions";
            this.cmbActions.Size = new System.Drawing.Size(188, 25);
            this.cmbActions.Stretch = true;
            this.cmbActions.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbActions.TabIndex = 6;
            this.cmbActions.TabStop = false;
            this.cmbActions.Tag = "noLRS";
            this.cmbActions.Text = "contextMenuBar1";
            // 
            // grbPreview
            // 
            this.grbPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grbPreview.Controls.Add(this.pnlPreview);
            this.grbPreview.DisabledBackColor = System.Drawing.Color.Empty;
            this.grbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbPreview.DrawTitleBox = false;
            this.grbPreview.IsControlInvalid = false;
            this.grbPreview.Location = new System.Drawing.Point(841, 16);
            this.langRes1.SetLRSable(this.grbPreview, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grbPreview.Name = "grbPreview";
            this.grbPreview.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grbPreview.Size = new System.Drawing.Size(250, 250);
            // 
            // 
            // 
            this.grbPreview.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbPreview.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbPreview.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbPreview.Style.BorderBottomWidth = 1;
            this.grbPreview.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbPreview.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbPreview.Style.BorderLeftWidth = 1;
            this.grbPreview.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbPreview.Style.BorderRightWidth = 1;
            this.grbPreview.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbPreview.Style.BorderTopWidth = 1;
            this.grbPreview.Style.CornerDiameter = 4;
            this.grbPreview.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbPreview.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbPreview.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbPreview.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            // 
            // 
            // 
            this.grbPreview.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbPreview.TabIndex = 1;
            this.grbPreview.Text = "Preview";
            // 
            // pnlPreview
            // 
            this.pnlPreview.BackColor = System.Drawing.Color.Transparent;
            this.pnlPreview.Controls.Add(this.imvPreview);
            this.pnlPreview.Location = new System.Drawing.Point(26, 20);
            this.langRes1.SetLRSable(this.pnlPreview, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.pnlPreview.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(192, 192);
            this.pnlPreview.TabIndex = 1;
            // 
            // imvPreview
            // 
            this.imvPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imvPreview.BackColor = System.Drawing.Color.Transparent;
            this.imvPreview.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.imvPreview, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.imvPreview.Margin = new System.Windows.Forms.Padding(0);
            this.imvPreview.Name = "imvPreview";
            this.imvPreview.Size = new System.Drawing.Size(192, 192);
            this.imvPreview.TabIndex = 0;
            // 
            // grbCustomProps
            // 
            this.grbCustomProps.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grbCustomProps.Controls.Add(this.cpropProject);
            this.grbCustomProps.DisabledBackColor = System.Drawing.Color.Empty;
            this.grbCustomProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbCustomProps.DrawTitleBox = false;
            this.grbCustomProps.IsControlInvalid = false;
            this.grbCustomProps.Location = new System.Drawing.Point(841, 272);
            this.langRes1.SetLRSable(this.grbCustomProps, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grbCustomProps.Name = "grbCustomProps";
            this.grbCustomProps.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grbCustomProps.Size = new System.Drawing.Size(250, 223);
            // 
            // 
            // 
            this.grbCustomProps.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbCustomProps.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbCustomProps.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbCustomProps.Style.BorderBottomWidth = 1;
            this.grbCustomProps.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbCustomProps.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbCustomProps.Style.BorderLeftWidth = 1;
            this.grbCustomProps.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbCustomProps.Style.BorderRightWidth = 1;
            this.grbCustomProps.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbCustomProps.Style.BorderTopWidth = 1;
            this.grbCustomProps.Style.CornerDiameter = 4;
            this.grbCustomProps.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbCustomProps.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbCustomProps.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbCustomProps.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            // 
            // 
            // 
            this.grbCustomProps.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbCustomProps.TabIndex = 2;
            this.grbCustomProps.Text = "Custom properties";
            // 
            // cpropProject
            // 
            this.cpropProject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cpropProject.AutoSize = true;
            this.cpropProject.Location = new System.Drawing.Point(20, 7);
            this.langRes1.SetLRSable(this.cpropProject, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.cpropProject.Name = "cpropProject";
            this.cpropProject.Size = new System.Drawing.Size(208, 188);
            this.cpropProject.TabIndex = 2;
            // 
            // imlStructure
            // 
            this.imlStructure.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlStructure.ImageStream")));
            this.langRes1.SetLRSable(this.imlStructure, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.imlStructure.TransparentColor = System.Drawing.Color.Transparent;
            this.imlStructure.Images.SetKeyName(0, "16_ProjectDocument.ico");
            this.imlStructure.Images.SetKeyName(1, "16_KaputDocument2.ico");
            this.imlStructure.Images.SetKeyName(2, "16_VariantDocument.ico");
            this.imlStructure.Images.SetKeyName(3, "16_KaputDocument1.ico");
            this.imlStructure.Images.SetKeyName(4, "16_WorkspaceDocument.ico");
            this.imlStructure.Images.SetKeyName(5, "16_KaputDocument1.ico");
            this.imlStructure.Images.SetKeyName(6, "16_NailboardDocument.ico");
            this.imlStructure.Images.SetKeyName(7, "16_KaputDocument1.ico");
            this.imlStructure.Images.SetKeyName(8, "16_ReportDocument.ico");
            this.imlStructure.Images.SetKeyName(9, "16_KaputDocument1.ico");
            this.imlStructure.Images.SetKeyName(10, "16_AttachedDocument.ico");
            this.imlStructure.Images.SetKeyName(11, "16_KaputDocument1.ico");
            this.imlStructure.Images.SetKeyName(12, "16_3DNailboard.ico");
            this.imlStructure.Images.SetKeyName(13, "16_KaputDocument1.ico");
            this.imlStructure.Images.SetKeyName(14, "16_Create Revision.ico");
            this.imlStructure.Images.SetKeyName(15, "16_NailboardDocumentNotUpToDate.ico");
            this.imlStructure.Images.SetKeyName(16, "16_ReportDocumentNotUpToDate.ico");
            this.imlStructure.Images.SetKeyName(17, "16_CableDrawing.ico");
            this.imlStructure.Images.SetKeyName(18, "16_KaputDocument1.ico");
            this.imlStructure.Images.SetKeyName(19, "16_CableDrawingNotUpToDate.ico");
            // 
            // CtrlStructure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpStructure);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "CtrlStructure";
            this.Size = new System.Drawing.Size(1107, 511);
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.tlpStructure.ResumeLayout(false);
            this.grbStructure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flxStructure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barStructure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbActions)).EndInit();
            this.grbPreview.ResumeLayout(false);
            this.pnlPreview.ResumeLayout(false);
            this.grbCustomProps.ResumeLayout(false);
            this.grbCustomProps.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
