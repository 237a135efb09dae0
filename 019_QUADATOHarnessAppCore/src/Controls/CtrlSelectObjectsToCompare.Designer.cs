namespace QUADATO.Harness.AppCore.Controls
{
  partial class CtrlSelectObjectsToCompare
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkLoops;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblLoops;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region AttributesForCtrlSelectObjectsToCompare

    private QUADATO.Harness.Primitives.StdControls.LabelStd lblGeneralEntities;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkHarness;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkWire;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkConnector;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkSplicePoint;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkCable;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkFlatCable;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkBundle;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblSurfaceProtections;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkLoom;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkWrapTape;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkSurfaceProtection;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkBraidedSleeve;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkFlexTubing;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkShrinkTubing;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblOthers;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkTiePoint;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkLabelPoint;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkControlPoint;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblLeadingParts;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkLeadingPart;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkLeadingGrommet;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkLeadingClip;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblHarness;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblWire;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblConnector;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblSplicePoint;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblCable;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblFlatCable;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblBundle;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblLoom;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblWrapTape;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblBraidedSleeve;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblFlexTubing;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblShrinkTubing;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblSurfaceProtection;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblLeadingPart;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblLeadingGrommet;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblControlPoint;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblLeadingClip;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblTiePoint;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblLabelPoint;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblTwist;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkTwist;
    #endregion
    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo1 = new DevComponents.DotNetBar.SuperTooltipInfo();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlSelectObjectsToCompare));
      this.alpBaseLC.Parent = this;
      this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
      this.lblGeneralEntities = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblSurfaceProtections = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.chkHarness = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkWire = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkConnector = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkSplicePoint = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkCable = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkFlatCable = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkBundle = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkLoom = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkWrapTape = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkBraidedSleeve = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkLoops = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.lblLeadingParts = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblOthers = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblFlexTubing = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblBraidedSleeve = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblWrapTape = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblLoom = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblBundle = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblFlatCable = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblCable = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblSplicePoint = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblConnector = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblWire = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblHarness = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.chkShrinkTubing = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkLeadingClip = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkLeadingGrommet = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkLeadingPart = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkControlPoint = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkLabelPoint = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkTiePoint = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkSurfaceProtection = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkFlexTubing = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.lblShrinkTubing = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblSurfaceProtection = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblLeadingPart = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblLeadingGrommet = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblControlPoint = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblLeadingClip = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblTiePoint = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblLabelPoint = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblLoops = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.lblTwist = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.chkTwist = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
      this.SuspendLayout();
      // 
      // langRes1
      // 
      this.langRes1.SetLRSable(this._toolTipInfo, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.langRes1.ControlClass = "CtrlSelectObjectsToCompare";
      // 
      // superTooltip1
      // 
      this.superTooltip1.DefaultTooltipSettings = superTooltipInfo1;
      this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.langRes1.SetLRSable(this.superTooltip1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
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
      // lblGeneralEntities
      // 
      this.alpBaseLC.SetAction(this.lblGeneralEntities, null);
      this.lblGeneralEntities.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblGeneralEntities.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblGeneralEntities.IsControlInvalid = false;
      this.lblGeneralEntities.Location = new System.Drawing.Point(3, 7);
      this.langRes1.SetLRSable(this.lblGeneralEntities, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblGeneralEntities.Name = "lblGeneralEntities";
      this.lblGeneralEntities.Size = new System.Drawing.Size(175, 20);
      this.lblGeneralEntities.TabIndex = 12;
      this.lblGeneralEntities.Text = "General entities";
      // 
      // lblSurfaceProtections
      // 
      this.alpBaseLC.SetAction(this.lblSurfaceProtections, null);
      this.lblSurfaceProtections.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblSurfaceProtections.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblSurfaceProtections.IsControlInvalid = false;
      this.lblSurfaceProtections.Location = new System.Drawing.Point(203, 7);
      this.langRes1.SetLRSable(this.lblSurfaceProtections, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblSurfaceProtections.Name = "lblSurfaceProtections";
      this.lblSurfaceProtections.Size = new System.Drawing.Size(194, 20);
      this.lblSurfaceProtections.TabIndex = 12;
      this.lblSurfaceProtections.Text = "Surface protections";
      // 
      // chkHarness
      // 
      this.alpBaseLC.SetAction(this.chkHarness, null);
      this.chkHarness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkHarness.FocusCuesEnabled = false;
      this.chkHarness.IsControlInvalid = false;
      this.chkHarness.Location = new System.Drawing.Point(12, 35);
      this.langRes1.SetLRSable(this.chkHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkHarness.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkHarness.Name = "chkHarness";
      this.chkHarness.Size = new System.Drawing.Size(18, 24);
      this.chkHarness.TabIndex = 1;
      // 
      // chkWire
      // 
      this.alpBaseLC.SetAction(this.chkWire, null);
      this.chkWire.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkWire.FocusCuesEnabled = false;
      this.chkWire.IsControlInvalid = false;
      this.chkWire.Location = new System.Drawing.Point(12, 60);
      this.langRes1.SetLRSable(this.chkWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkWire.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkWire.Name = "chkWire";
      this.chkWire.Size = new System.Drawing.Size(18, 24);
      this.chkWire.TabIndex = 2;
      // 
      // chkConnector
      // 
      this.alpBaseLC.SetAction(this.chkConnector, null);
      this.chkConnector.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkConnector.FocusCuesEnabled = false;
      this.chkConnector.IsControlInvalid = false;
      this.chkConnector.Location = new System.Drawing.Point(12, 85);
      this.langRes1.SetLRSable(this.chkConnector, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkConnector.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkConnector.Name = "chkConnector";
      this.chkConnector.Size = new System.Drawing.Size(18, 24);
      this.chkConnector.TabIndex = 3;
      // 
      // chkSplicePoint
      // 
      this.alpBaseLC.SetAction(this.chkSplicePoint, null);
      this.chkSplicePoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkSplicePoint.FocusCuesEnabled = false;
      this.chkSplicePoint.IsControlInvalid = false;
      this.chkSplicePoint.Location = new System.Drawing.Point(12, 110);
      this.langRes1.SetLRSable(this.chkSplicePoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkSplicePoint.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkSplicePoint.Name = "chkSplicePoint";
      this.chkSplicePoint.Size = new System.Drawing.Size(18, 24);
      this.chkSplicePoint.TabIndex = 4;
      // 
      // chkCable
      // 
      this.alpBaseLC.SetAction(this.chkCable, null);
      this.chkCable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkCable.FocusCuesEnabled = false;
      this.chkCable.IsControlInvalid = false;
      this.chkCable.Location = new System.Drawing.Point(12, 135);
      this.langRes1.SetLRSable(this.chkCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkCable.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkCable.Name = "chkCable";
      this.chkCable.Size = new System.Drawing.Size(18, 24);
      this.chkCable.TabIndex = 5;
      // 
      // chkFlatCable
      // 
      this.alpBaseLC.SetAction(this.chkFlatCable, null);
      this.chkFlatCable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkFlatCable.FocusCuesEnabled = false;
      this.chkFlatCable.IsControlInvalid = false;
      this.chkFlatCable.Location = new System.Drawing.Point(12, 160);
      this.langRes1.SetLRSable(this.chkFlatCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkFlatCable.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkFlatCable.Name = "chkFlatCable";
      this.chkFlatCable.Size = new System.Drawing.Size(18, 24);
      this.chkFlatCable.TabIndex = 6;
      // 
      // chkBundle
      // 
      this.alpBaseLC.SetAction(this.chkBundle, null);
      this.chkBundle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkBundle.FocusCuesEnabled = false;
      this.chkBundle.IsControlInvalid = false;
      this.chkBundle.Location = new System.Drawing.Point(12, 185);
      this.langRes1.SetLRSable(this.chkBundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkBundle.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkBundle.Name = "chkBundle";
      this.chkBundle.Size = new System.Drawing.Size(18, 24);
      this.chkBundle.TabIndex = 7;
      // 
      // chkLoom
      // 
      this.alpBaseLC.SetAction(this.chkLoom, null);
      this.chkLoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkLoom.FocusCuesEnabled = false;
      this.chkLoom.IsControlInvalid = false;
      this.chkLoom.Location = new System.Drawing.Point(210, 35);
      this.langRes1.SetLRSable(this.chkLoom, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkLoom.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkLoom.Name = "chkLoom";
      this.chkLoom.Size = new System.Drawing.Size(18, 24);
      this.chkLoom.TabIndex = 9;
      // 
      // chkWrapTape
      // 
      this.alpBaseLC.SetAction(this.chkWrapTape, null);
      this.chkWrapTape.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkWrapTape.FocusCuesEnabled = false;
      this.chkWrapTape.IsControlInvalid = false;
      this.chkWrapTape.Location = new System.Drawing.Point(210, 60);
      this.langRes1.SetLRSable(this.chkWrapTape, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkWrapTape.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkWrapTape.Name = "chkWrapTape";
      this.chkWrapTape.Size = new System.Drawing.Size(18, 24);
      this.chkWrapTape.TabIndex = 10;
      // 
      // chkBraidedSleeve
      // 
      this.alpBaseLC.SetAction(this.chkBraidedSleeve, null);
      this.chkBraidedSleeve.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkBraidedSleeve.FocusCuesEnabled = false;
      this.chkBraidedSleeve.IsControlInvalid = false;
      this.chkBraidedSleeve.Location = new System.Drawing.Point(210, 85);
      this.langRes1.SetLRSable(this.chkBraidedSleeve, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkBraidedSleeve.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkBraidedSleeve.Name = "chkBraidedSleeve";
      this.chkBraidedSleeve.Size = new System.Drawing.Size(18, 24);
      this.chkBraidedSleeve.TabIndex = 11;
      // 
      // chkLoops
      // 
      this.alpBaseLC.SetAction(this.chkLoops, null);
      this.chkLoops.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkLoops.FocusCuesEnabled = false;
      this.chkLoops.IsControlInvalid = false;
      this.chkLoops.Location = new System.Drawing.Point(412, 110);
      this.langRes1.SetLRSable(this.chkLoops, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkLoops.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkLoops.Name = "chkLoops";
      this.chkLoops.Size = new System.Drawing.Size(18, 24);
      this.chkLoops.TabIndex = 17;
      // 
      // lblLeadingParts
      // 
      this.alpBaseLC.SetAction(this.lblLeadingParts, null);
      this.lblLeadingParts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblLeadingParts.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblLeadingParts.IsControlInvalid = false;
      this.lblLeadingParts.Location = new System.Drawing.Point(400, 7);
      this.langRes1.SetLRSable(this.lblLeadingParts, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblLeadingParts.Margin = new System.Windows.Forms.Padding(0);
      this.lblLeadingParts.Name = "lblLeadingParts";
      this.lblLeadingParts.Size = new System.Drawing.Size(174, 23);
      this.lblLeadingParts.TabIndex = 11;
      this.lblLeadingParts.Text = "Leading parts:";
      // 
      // lblOthers
      // 
      this.alpBaseLC.SetAction(this.lblOthers, null);
      this.lblOthers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblOthers.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblOthers.IsControlInvalid = false;
      this.lblOthers.Location = new System.Drawing.Point(403, 133);
      this.langRes1.SetLRSable(this.lblOthers, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblOthers.Name = "lblOthers";
      this.lblOthers.Size = new System.Drawing.Size(171, 20);
      this.lblOthers.TabIndex = 12;
      this.lblOthers.Text = "Others:";
      // 
      // lblFlexTubing
      // 
      this.alpBaseLC.SetAction(this.lblFlexTubing, null);
      this.lblFlexTubing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblFlexTubing.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblFlexTubing.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_FlexTubing1;
      this.lblFlexTubing.IsControlInvalid = false;
      this.lblFlexTubing.Location = new System.Drawing.Point(228, 110);
      this.langRes1.SetLRSable(this.lblFlexTubing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblFlexTubing.Name = "lblFlexTubing";
      this.lblFlexTubing.Size = new System.Drawing.Size(169, 23);
      this.lblFlexTubing.TabIndex = 24;
      this.lblFlexTubing.Text = "Flex tubings";
      // 
      // lblBraidedSleeve
      // 
      this.alpBaseLC.SetAction(this.lblBraidedSleeve, null);
      this.lblBraidedSleeve.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblBraidedSleeve.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblBraidedSleeve.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_BraidedSleeving;
      this.lblBraidedSleeve.IsControlInvalid = false;
      this.lblBraidedSleeve.Location = new System.Drawing.Point(228, 85);
      this.langRes1.SetLRSable(this.lblBraidedSleeve, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblBraidedSleeve.Name = "lblBraidedSleeve";
      this.lblBraidedSleeve.Size = new System.Drawing.Size(169, 23);
      this.lblBraidedSleeve.TabIndex = 23;
      this.lblBraidedSleeve.Text = "Braided sleeves";
      // 
      // lblWrapTape
      // 
      this.alpBaseLC.SetAction(this.lblWrapTape, null);
      this.lblWrapTape.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblWrapTape.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblWrapTape.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Wrap;
      this.lblWrapTape.IsControlInvalid = false;
      this.lblWrapTape.Location = new System.Drawing.Point(228, 60);
      this.langRes1.SetLRSable(this.lblWrapTape, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblWrapTape.Name = "lblWrapTape";
      this.lblWrapTape.Size = new System.Drawing.Size(169, 23);
      this.lblWrapTape.TabIndex = 22;
      this.lblWrapTape.Text = "Wrap tapes";
      // 
      // lblLoom
      // 
      this.alpBaseLC.SetAction(this.lblLoom, null);
      this.lblLoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblLoom.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblLoom.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Loom;
      this.lblLoom.IsControlInvalid = false;
      this.lblLoom.Location = new System.Drawing.Point(228, 35);
      this.langRes1.SetLRSable(this.lblLoom, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblLoom.Name = "lblLoom";
      this.lblLoom.Size = new System.Drawing.Size(169, 23);
      this.lblLoom.TabIndex = 21;
      this.lblLoom.Text = "Looms";
      // 
      // lblBundle
      // 
      this.alpBaseLC.SetAction(this.lblBundle, null);
      this.lblBundle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblBundle.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblBundle.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Bundle;
      this.lblBundle.IsControlInvalid = false;
      this.lblBundle.Location = new System.Drawing.Point(32, 185);
      this.langRes1.SetLRSable(this.lblBundle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblBundle.Name = "lblBundle";
      this.lblBundle.Size = new System.Drawing.Size(146, 23);
      this.lblBundle.TabIndex = 20;
      this.lblBundle.Text = "Bundles";
      // 
      // lblFlatCable
      // 
      this.alpBaseLC.SetAction(this.lblFlatCable, null);
      this.lblFlatCable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblFlatCable.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblFlatCable.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_FlatCable;
      this.lblFlatCable.IsControlInvalid = false;
      this.lblFlatCable.Location = new System.Drawing.Point(32, 160);
      this.langRes1.SetLRSable(this.lblFlatCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblFlatCable.Name = "lblFlatCable";
      this.lblFlatCable.Size = new System.Drawing.Size(146, 23);
      this.lblFlatCable.TabIndex = 19;
      this.lblFlatCable.Text = "Ribbon cables";
      // 
      // lblCable
      // 
      this.alpBaseLC.SetAction(this.lblCable, null);
      this.lblCable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblCable.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblCable.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Cable;
      this.lblCable.IsControlInvalid = false;
      this.lblCable.Location = new System.Drawing.Point(32, 135);
      this.langRes1.SetLRSable(this.lblCable, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblCable.Name = "lblCable";
      this.lblCable.Size = new System.Drawing.Size(146, 23);
      this.lblCable.TabIndex = 18;
      this.lblCable.Text = "Cables";
      // 
      // lblSplicePoint
      // 
      this.alpBaseLC.SetAction(this.lblSplicePoint, null);
      this.lblSplicePoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblSplicePoint.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblSplicePoint.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Splice;
      this.lblSplicePoint.IsControlInvalid = false;
      this.lblSplicePoint.Location = new System.Drawing.Point(32, 110);
      this.langRes1.SetLRSable(this.lblSplicePoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblSplicePoint.Name = "lblSplicePoint";
      this.lblSplicePoint.Size = new System.Drawing.Size(146, 23);
      this.lblSplicePoint.TabIndex = 17;
      this.lblSplicePoint.Text = "Splices";
      // 
      // lblConnector
      // 
      this.alpBaseLC.SetAction(this.lblConnector, null);
      this.lblConnector.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblConnector.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblConnector.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Connector;
      this.lblConnector.IsControlInvalid = false;
      this.lblConnector.Location = new System.Drawing.Point(32, 85);
      this.langRes1.SetLRSable(this.lblConnector, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblConnector.Name = "lblConnector";
      this.lblConnector.Size = new System.Drawing.Size(146, 23);
      this.lblConnector.TabIndex = 16;
      this.lblConnector.Text = "Connectors";
      // 
      // lblWire
      // 
      this.alpBaseLC.SetAction(this.lblWire, null);
      this.lblWire.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblWire.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblWire.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Wire;
      this.lblWire.IsControlInvalid = false;
      this.lblWire.Location = new System.Drawing.Point(32, 60);
      this.langRes1.SetLRSable(this.lblWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblWire.Name = "lblWire";
      this.lblWire.Size = new System.Drawing.Size(146, 23);
      this.lblWire.TabIndex = 15;
      this.lblWire.Text = "Wires";
      // 
      // lblHarness
      // 
      this.alpBaseLC.SetAction(this.lblHarness, null);
      this.lblHarness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblHarness.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblHarness.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Harness;
      this.lblHarness.IsControlInvalid = false;
      this.lblHarness.Location = new System.Drawing.Point(32, 35);
      this.langRes1.SetLRSable(this.lblHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblHarness.Name = "lblHarness";
      this.lblHarness.Size = new System.Drawing.Size(146, 23);
      this.lblHarness.TabIndex = 14;
      this.lblHarness.Text = "Wire harnesses";
      // 
      // chkShrinkTubing
      // 
      this.alpBaseLC.SetAction(this.chkShrinkTubing, null);
      this.chkShrinkTubing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkShrinkTubing.FocusCuesEnabled = false;
      this.chkShrinkTubing.IsControlInvalid = false;
      this.chkShrinkTubing.Location = new System.Drawing.Point(210, 135);
      this.langRes1.SetLRSable(this.chkShrinkTubing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkShrinkTubing.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkShrinkTubing.Name = "chkShrinkTubing";
      this.chkShrinkTubing.Size = new System.Drawing.Size(18, 24);
      this.chkShrinkTubing.TabIndex = 13;
      // 
      // chkLeadingClip
      // 
      this.alpBaseLC.SetAction(this.chkLeadingClip, null);
      this.chkLeadingClip.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkLeadingClip.FocusCuesEnabled = false;
      this.chkLeadingClip.IsControlInvalid = false;
      this.chkLeadingClip.Location = new System.Drawing.Point(412, 85);
      this.langRes1.SetLRSable(this.chkLeadingClip, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkLeadingClip.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkLeadingClip.Name = "chkLeadingClip";
      this.chkLeadingClip.Size = new System.Drawing.Size(18, 24);
      this.chkLeadingClip.TabIndex = 16;
      // 
      // chkLeadingGrommet
      // 
      this.alpBaseLC.SetAction(this.chkLeadingGrommet, null);
      this.chkLeadingGrommet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkLeadingGrommet.FocusCuesEnabled = false;
      this.chkLeadingGrommet.IsControlInvalid = false;
      this.chkLeadingGrommet.Location = new System.Drawing.Point(412, 60);
      this.langRes1.SetLRSable(this.chkLeadingGrommet, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkLeadingGrommet.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkLeadingGrommet.Name = "chkLeadingGrommet";
      this.chkLeadingGrommet.Size = new System.Drawing.Size(18, 24);
      this.chkLeadingGrommet.TabIndex = 15;
      // 
      // chkLeadingPart
      // 
      this.alpBaseLC.SetAction(this.chkLeadingPart, null);
      this.chkLeadingPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkLeadingPart.FocusCuesEnabled = false;
      this.chkLeadingPart.IsControlInvalid = false;
      this.chkLeadingPart.Location = new System.Drawing.Point(412, 35);
      this.langRes1.SetLRSable(this.chkLeadingPart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkLeadingPart.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkLeadingPart.Name = "chkLeadingPart";
      this.chkLeadingPart.Size = new System.Drawing.Size(18, 24);
      this.chkLeadingPart.TabIndex = 14;
      // 
      // chkControlPoint
      // 
      this.alpBaseLC.SetAction(this.chkControlPoint, null);
      this.chkControlPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkControlPoint.FocusCuesEnabled = false;
      this.chkControlPoint.IsControlInvalid = false;
      this.chkControlPoint.Location = new System.Drawing.Point(412, 210);
      this.langRes1.SetLRSable(this.chkControlPoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkControlPoint.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkControlPoint.Name = "chkControlPoint";
      this.chkControlPoint.Size = new System.Drawing.Size(18, 24);
      this.chkControlPoint.TabIndex = 20;
      // 
      // chkLabelPoint
      // 
      this.alpBaseLC.SetAction(this.chkLabelPoint, null);
      this.chkLabelPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkLabelPoint.FocusCuesEnabled = false;
      this.chkLabelPoint.IsControlInvalid = false;
      this.chkLabelPoint.Location = new System.Drawing.Point(412, 185);
      this.langRes1.SetLRSable(this.chkLabelPoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkLabelPoint.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkLabelPoint.Name = "chkLabelPoint";
      this.chkLabelPoint.Size = new System.Drawing.Size(18, 24);
      this.chkLabelPoint.TabIndex = 19;
      // 
      // chkTiePoint
      // 
      this.alpBaseLC.SetAction(this.chkTiePoint, null);
      this.chkTiePoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkTiePoint.FocusCuesEnabled = false;
      this.chkTiePoint.IsControlInvalid = false;
      this.chkTiePoint.Location = new System.Drawing.Point(412, 158);
      this.langRes1.SetLRSable(this.chkTiePoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkTiePoint.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkTiePoint.Name = "chkTiePoint";
      this.chkTiePoint.Size = new System.Drawing.Size(18, 24);
      this.chkTiePoint.TabIndex = 18;
      // 
      // chkSurfaceProtection
      // 
      this.alpBaseLC.SetAction(this.chkSurfaceProtection, null);
      this.chkSurfaceProtection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkSurfaceProtection.FocusCuesEnabled = false;
      this.chkSurfaceProtection.IsControlInvalid = false;
      this.chkSurfaceProtection.Location = new System.Drawing.Point(210, 158);
      this.langRes1.SetLRSable(this.chkSurfaceProtection, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkSurfaceProtection.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkSurfaceProtection.Name = "chkSurfaceProtection";
      this.chkSurfaceProtection.Size = new System.Drawing.Size(18, 24);
      this.chkSurfaceProtection.TabIndex = 13;
      // 
      // chkFlexTubing
      // 
      this.alpBaseLC.SetAction(this.chkFlexTubing, null);
      this.chkFlexTubing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkFlexTubing.FocusCuesEnabled = false;
      this.chkFlexTubing.IsControlInvalid = false;
      this.chkFlexTubing.Location = new System.Drawing.Point(210, 110);
      this.langRes1.SetLRSable(this.chkFlexTubing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkFlexTubing.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkFlexTubing.Name = "chkFlexTubing";
      this.chkFlexTubing.Size = new System.Drawing.Size(18, 24);
      this.chkFlexTubing.TabIndex = 12;
      // 
      // lblShrinkTubing
      // 
      this.alpBaseLC.SetAction(this.lblShrinkTubing, null);
      this.lblShrinkTubing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblShrinkTubing.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblShrinkTubing.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_ShrinkTube;
      this.lblShrinkTubing.IsControlInvalid = false;
      this.lblShrinkTubing.Location = new System.Drawing.Point(228, 135);
      this.langRes1.SetLRSable(this.lblShrinkTubing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblShrinkTubing.Name = "lblShrinkTubing";
      this.lblShrinkTubing.Size = new System.Drawing.Size(169, 23);
      this.lblShrinkTubing.TabIndex = 25;
      this.lblShrinkTubing.Text = "Shrink tubings";
      // 
      // lblSurfaceProtection
      // 
      this.alpBaseLC.SetAction(this.lblSurfaceProtection, null);
      this.lblSurfaceProtection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblSurfaceProtection.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblSurfaceProtection.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_SurfaceProtection;
      this.lblSurfaceProtection.IsControlInvalid = false;
      this.lblSurfaceProtection.Location = new System.Drawing.Point(228, 160);
      this.langRes1.SetLRSable(this.lblSurfaceProtection, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblSurfaceProtection.Name = "lblSurfaceProtection";
      this.lblSurfaceProtection.Size = new System.Drawing.Size(169, 23);
      this.lblSurfaceProtection.TabIndex = 26;
      this.lblSurfaceProtection.Text = " Surface protections";
      // 
      // lblLeadingPart
      // 
      this.alpBaseLC.SetAction(this.lblLeadingPart, null);
      this.lblLeadingPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblLeadingPart.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblLeadingPart.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_LeadingPart;
      this.lblLeadingPart.IsControlInvalid = false;
      this.lblLeadingPart.Location = new System.Drawing.Point(434, 35);
      this.langRes1.SetLRSable(this.lblLeadingPart, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblLeadingPart.Name = "lblLeadingPart";
      this.lblLeadingPart.Size = new System.Drawing.Size(140, 23);
      this.lblLeadingPart.TabIndex = 27;
      this.lblLeadingPart.Text = "Leading parts";
      // 
      // lblLeadingGrommet
      // 
      this.alpBaseLC.SetAction(this.lblLeadingGrommet, null);
      this.lblLeadingGrommet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblLeadingGrommet.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblLeadingGrommet.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Grommet;
      this.lblLeadingGrommet.IsControlInvalid = false;
      this.lblLeadingGrommet.Location = new System.Drawing.Point(434, 60);
      this.langRes1.SetLRSable(this.lblLeadingGrommet, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblLeadingGrommet.Name = "lblLeadingGrommet";
      this.lblLeadingGrommet.Size = new System.Drawing.Size(140, 23);
      this.lblLeadingGrommet.TabIndex = 28;
      this.lblLeadingGrommet.Text = "Grommets";
      // 
      // lblControlPoint
      // 
      this.alpBaseLC.SetAction(this.lblControlPoint, null);
      this.lblControlPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblControlPoint.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblControlPoint.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_InsertControlPoint;
      this.lblControlPoint.IsControlInvalid = false;
      this.lblControlPoint.Location = new System.Drawing.Point(434, 210);
      this.langRes1.SetLRSable(this.lblControlPoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblControlPoint.Name = "lblControlPoint";
      this.lblControlPoint.Size = new System.Drawing.Size(140, 23);
      this.lblControlPoint.TabIndex = 29;
      this.lblControlPoint.Text = "Control points";
      // 
      // lblLeadingClip
      // 
      this.alpBaseLC.SetAction(this.lblLeadingClip, null);
      this.lblLeadingClip.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblLeadingClip.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblLeadingClip.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Clip;
      this.lblLeadingClip.IsControlInvalid = false;
      this.lblLeadingClip.Location = new System.Drawing.Point(434, 85);
      this.langRes1.SetLRSable(this.lblLeadingClip, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblLeadingClip.Name = "lblLeadingClip";
      this.lblLeadingClip.Size = new System.Drawing.Size(140, 23);
      this.lblLeadingClip.TabIndex = 30;
      this.lblLeadingClip.Text = "Clips";
      // 
      // lblTiePoint
      // 
      this.alpBaseLC.SetAction(this.lblTiePoint, null);
      this.lblTiePoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblTiePoint.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblTiePoint.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Tie;
      this.lblTiePoint.IsControlInvalid = false;
      this.lblTiePoint.Location = new System.Drawing.Point(434, 160);
      this.langRes1.SetLRSable(this.lblTiePoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblTiePoint.Name = "lblTiePoint";
      this.lblTiePoint.Size = new System.Drawing.Size(140, 23);
      this.lblTiePoint.TabIndex = 32;
      this.lblTiePoint.Text = "Cable ties";
      // 
      // lblLabelPoint
      // 
      this.alpBaseLC.SetAction(this.lblLabelPoint, null);
      this.lblLabelPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblLabelPoint.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblLabelPoint.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_LabelLib;
      this.lblLabelPoint.IsControlInvalid = false;
      this.lblLabelPoint.Location = new System.Drawing.Point(434, 185);
      this.langRes1.SetLRSable(this.lblLabelPoint, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblLabelPoint.Name = "lblLabelPoint";
      this.lblLabelPoint.Size = new System.Drawing.Size(140, 23);
      this.lblLabelPoint.TabIndex = 33;
      this.lblLabelPoint.Text = "Labels";
      // 
      // lblLoops
      // 
      this.alpBaseLC.SetAction(this.lblLoops, null);
      this.lblLoops.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblLoops.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblLoops.Image = ((System.Drawing.Image)(resources.GetObject("lblLoops.Image")));
      this.lblLoops.IsControlInvalid = false;
      this.lblLoops.Location = new System.Drawing.Point(434, 110);
      this.langRes1.SetLRSable(this.lblLoops, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblLoops.Name = "lblLoops";
      this.lblLoops.Size = new System.Drawing.Size(140, 23);
      this.lblLoops.TabIndex = 27;
      this.lblLoops.Text = "Loops";
      // 
      // lblTwist
      // 
      this.alpBaseLC.SetAction(this.lblTwist, null);
      this.lblTwist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblTwist.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblTwist.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_TwistedPair;
      this.lblTwist.IsControlInvalid = false;
      this.lblTwist.Location = new System.Drawing.Point(32, 210);
      this.langRes1.SetLRSable(this.lblTwist, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.lblTwist.Name = "lblTwist";
      this.lblTwist.Size = new System.Drawing.Size(146, 23);
      this.lblTwist.TabIndex = 20;
      this.lblTwist.Text = "Twists";
      // 
      // chkTwist
      // 
      this.alpBaseLC.SetAction(this.chkTwist, null);
      this.chkTwist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkTwist.FocusCuesEnabled = false;
      this.chkTwist.IsControlInvalid = false;
      this.chkTwist.Location = new System.Drawing.Point(12, 210);
      this.langRes1.SetLRSable(this.chkTwist, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.chkTwist.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.chkTwist.Name = "chkTwist";
      this.chkTwist.Size = new System.Drawing.Size(18, 24);
      this.chkTwist.TabIndex = 8;
      // 
      // CtrlSelectObjectsToCompare
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.chkLoops);
      this.Controls.Add(this.lblLoops);
      this.Controls.Add(this.lblLabelPoint);
      this.Controls.Add(this.lblTiePoint);
      this.Controls.Add(this.lblLeadingClip);
      this.Controls.Add(this.lblControlPoint);
      this.Controls.Add(this.lblLeadingGrommet);
      this.Controls.Add(this.lblLeadingPart);
      this.Controls.Add(this.lblSurfaceProtection);
      this.Controls.Add(this.lblShrinkTubing);
      this.Controls.Add(this.lblFlexTubing);
      this.Controls.Add(this.lblBraidedSleeve);
      this.Controls.Add(this.lblWrapTape);
      this.Controls.Add(this.lblLoom);
      this.Controls.Add(this.lblBundle);
      this.Controls.Add(this.lblFlatCable);
      this.Controls.Add(this.lblCable);
      this.Controls.Add(this.lblSplicePoint);
      this.Controls.Add(this.lblConnector);
      this.Controls.Add(this.lblWire);
      this.Controls.Add(this.lblHarness);
      this.Controls.Add(this.lblOthers);
      this.Controls.Add(this.lblGeneralEntities);
      this.Controls.Add(this.chkHarness);
      this.Controls.Add(this.chkWire);
      this.Controls.Add(this.chkShrinkTubing);
      this.Controls.Add(this.chkConnector);
      this.Controls.Add(this.chkLeadingClip);
      this.Controls.Add(this.chkSplicePoint);
      this.Controls.Add(this.chkLeadingGrommet);
      this.Controls.Add(this.chkCable);
      this.Controls.Add(this.chkLeadingPart);
      this.Controls.Add(this.chkFlatCable);
      this.Controls.Add(this.lblLeadingParts);
      this.Controls.Add(this.chkBundle);
      this.Controls.Add(this.chkControlPoint);
      this.Controls.Add(this.lblSurfaceProtections);
      this.Controls.Add(this.chkLabelPoint);
      this.Controls.Add(this.chkLoom);
      this.Controls.Add(this.chkTiePoint);
      this.Controls.Add(this.chkWrapTape);
      this.Controls.Add(this.chkSurfaceProtection);
      this.Controls.Add(this.chkFlexTubing);
      this.Controls.Add(this.chkBraidedSleeve);
      this.Controls.Add(this.chkTwist);
      this.Controls.Add(this.lblTwist);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
      this.Name = "CtrlSelectObjectsToCompare";
      this.Size = new System.Drawing.Size(577, 320);
      ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
