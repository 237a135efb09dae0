/*
 * Edits a GraphicsSettings3D value inside a property bar. SetValue stores one settings object in
 * _gs and copies its fields into combos, numeric boxes and checkboxes through SettingsToControls.
 * PrepareValueForSetToObj copies the control state back into _gs and returns it. Most control
 * events go to AnyControlChanged. The preset combo and the CFR checkbox have their own handlers,
 * which also call OnValueChanged. _gs is null until SetValue loads it, so the handlers and
 * PrepareValueForSetToObj need SetValue to run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
    {
    public class GraphicsEditor3D : GraphicsEditorBase, IPropertyBarControl
        {
        /// <summary>
        /// The settings being edited; it is read and written by both copy methods and by the preset
        /// handler.
        /// </summary>
        private GraphicsSettings3D _gs;
        private LabelStd lblDisplayDriver;
        private PIEnumCombo comboDisplayDriver;
        private LabelStd lblGraphicsPreset;
        private PIEnumCombo comboGraphicsPreset;
        private LabelStd lblAntialiasing;
        private PIEnumCombo comboAntialiasing;
        private LabelStd lblShadingModel;
        private PIEnumCombo comboShadingModel;
        private LabelStd lblPixelCulling;
        private NudStd nudPixelCulling;
        private GroupBoxStd gbGraphicsSettings;
        private CheckBoxStd cboxBackfaceCulling;
        private CheckBoxStd cboxLocalSoftShadows;
        private CheckBoxStd cboxContourEdges;
        private GroupBoxStd gbConstantFramerate;
        private CheckBoxStd cboxCFREnable;
        private LabelStd lblCFRThreshold;
        private NudStd nudCFRThreshold;
        private CheckBoxStd chbFastTransparency;

        public GraphicsEditor3D()
            {
            // Must run first, because every line below uses controls that InitializeComponent
            // creates; the localized texts then replace the designer's placeholder texts.
            InitializeComponent();

            lblDisplayDriver.Text = LRS.Instance["PropGrid", "pgnDisplayDriver", "pgnDisplayDriver"];
            lblGraphicsPreset.Text = LRS.Instance["PropGrid", "pgnGraphicsPreset", "pgnGraphicsPreset"];
            lblAntialiasing.Text = LRS.Instance["PropGrid", "pgnAntialiasing", "pgnAntialiasing"];
            lblShadingModel.Text = LRS.Instance["PropGrid", "pgnShadingModel", "pgnShadingModel"];
            lblPixelCulling.Text = LRS.Instance["PropGrid", "pgnPixelCullingThreshold", "pgnPixelCullingThreshold"];
            cboxContourEdges.Text = LRS.Instance["PropGrid", "pgnContourEdges", "pgnContourEdges"];
            cboxLocalSoftShadows.Text = LRS.Instance["PropGrid", "pgnLocalSoftShadows", "pgnLocalSoftShadows"];
            cboxBackfaceCulling.Text = LRS.Instance["PropGrid", "pgnBackfaceCulling", "pgnBackfaceCulling"];
            cboxCFREnable.Text = LRS.Instance["PropGrid", "pgnCFREnabled", "pgnCFREnabled"];
            lblCFRThreshold.Text = LRS.Instance["PropGrid", "pgnCFRThreshold", "pgnCFRThreshold"];
            gbConstantFramerate.Text = LRS.Instance["PropGrid", "pgnCFR", "pgnCFR"];
            gbGraphicsSettings.Text = LRS.Instance["PropGrid", "pgnGraphics", "pgnGraphics"];
            chbFastTransparency.Text = LRS.Instance["PropGrid", "pgnFastTransparency", "Fast Transparency"];
            
            // Indexes are cast straight to and from DriverType, GraphicsPreset and ShadingModel in
            // the copy methods, so the item order SetEnum produces must match those enums' integer
            // values.
            comboDisplayDriver.SetEnum(typeof(DriverType), new object[] { DriverType.GDI });
            comboGraphicsPreset.SetEnum(typeof(GraphicsPreset));
            comboAntialiasing.SetEnum(typeof(AntialiasingType));
            comboShadingModel.SetEnum(typeof(ShadingModel));

            // Handlers are attached after the combos are filled, so any index change SetEnum makes
            // does not reach a handler while _gs is still null.
            comboDisplayDriver.SelectedIndexChanged += AnyControlChanged;
            comboGraphicsPreset.SelectedIndexChanged += comboGraphicsPreset_SelectedIndexChanged;
            comboAntialiasing.SelectedIndexChanged += AnyControlChanged;
            comboShadingModel.SelectedIndexChanged += AnyControlChanged;
            nudPixelCulling.ValueChanged += AnyControlChanged;
            cboxContourEdges.CheckedChanged += AnyControlChanged;
            cboxLocalSoftShadows.CheckedChanged += AnyControlChanged;
            cboxBackfaceCulling.CheckedChanged += AnyControlChanged;
            cboxCFREnable.CheckedChanged += cboxCFREnable_CheckedChanged;
            nudCFRThreshold.ValueChanged += AnyControlChanged;
            chbFastTransparency.CheckedChanged += AnyControlChanged;
            }

        /// <summary>
        /// valueinObj is ignored; the result is always _gs with the current control values written
        /// into it.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj)
            {
            ControlsToSettings();
            return _gs;
            }

        /// <summary>
        /// A selection of more than one value, or a value of another type, is ignored, and the
        /// controls keep showing what they showed before.
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
            {
            if (vals.Length == 1 && vals[0] is GraphicsSettings3D)
                {
                _gs = (GraphicsSettings3D)vals[0];
                SettingsToControls();
                }
            }

        /// <summary>
        /// Setting these properties can raise the handlers attached in the constructor, including
        /// the preset handler, which calls this method again and raises OnValueChanged.
        /// </summary>
        protected override void SettingsToControls()
            {
            comboDisplayDriver.SelectedIndex = (int)_gs.DisplayDriver;
            comboGraphicsPreset.SelectedIndex = (int)_gs.Preset;
            // Antialiasing goes through conversion helpers rather than a cast, so its combo
            // positions need not equal its enum values.
            comboAntialiasing.SelectedIndex = AntialiasingTypeToComboIndex(_gs.Antialiasing);
            comboShadingModel.SelectedIndex = (int)_gs.ShadingModel;
            nudPixelCulling.Value = _gs.PixelCullingThreshold;
            cboxContourEdges.Checked = _gs.ContourEdges;
            cboxLocalSoftShadows.Checked = _gs.LocalSoftShadows;
            cboxBackfaceCulling.Checked = _gs.BackfaceCulling;
            cboxCFREnable.Checked = _gs.CFREnabled;
            nudCFRThreshold.Value = _gs.CFRThreshold;
            // Set explicitly because CheckedChanged, and with it the handler that does the same,
            // fires only when Checked actually changes.
            nudCFRThreshold.Enabled = cboxCFREnable.Checked;
            chbFastTransparency.Checked = _gs.FastTransparency;
            }

        /// <summary>
        /// Reads every control, including disabled ones, so detail controls locked by a preset
        /// still write the values they show into _gs.
        /// </summary>
        protected override void ControlsToSettings()
            {
            _gs.DisplayDriver = (DriverType)comboDisplayDriver.SelectedIndex;
            _gs.Preset = (GraphicsPreset)comboGraphicsPreset.SelectedIndex;
            _gs.Antialiasing = ComboIndexToAntialiasingType(comboAntialiasing.SelectedIndex);
            _gs.ShadingModel = (ShadingModel)comboShadingModel.SelectedIndex;
            // The designer limits this box to the range 0 to 100.
            _gs.PixelCullingThreshold = nudPixelCulling.Value;
            _gs.ContourEdges = cboxContourEdges.Checked;
            _gs.LocalSoftShadows = cboxLocalSoftShadows.Checked;
            _gs.BackfaceCulling = cboxBackfaceCulling.Checked;
            _gs.CFREnabled = cboxCFREnable.Checked;
            _gs.CFRThreshold = nudCFRThreshold.Value;
            _gs.FastTransparency = chbFastTransparency.Checked;
            }

        /// <summary>
        /// The threshold box stays editable only while constant framerate is enabled; unchecking
        /// keeps its value but greys it out.
        /// </summary>
        private void cboxCFREnable_CheckedChanged(object sender, EventArgs e)
            {
            nudCFRThreshold.Enabled = cboxCFREnable.Checked;
            OnValueChanged();
            }

        /// <summary>
        /// The preset combo is not in this list, so it stays usable and the user can switch back to
        /// Custom.
        /// </summary>
        private void PresetGroupEnabled(bool enabled)
            {
            comboAntialiasing.Enabled = enabled;
            comboShadingModel.Enabled = enabled;
            nudPixelCulling.Enabled = enabled;
            cboxContourEdges.Enabled = enabled;
            cboxLocalSoftShadows.Enabled = enabled;
            cboxBackfaceCulling.Enabled = enabled;
            chbFastTransparency.Enabled = enabled;
            }

        /// <summary>
        /// Only Preset is written to _gs before the reload, so any control edit not yet in _gs is
        /// overwritten by SettingsToControls. For example, choosing Custom enables the seven detail
        /// controls, and choosing any other preset disables them.
        /// </summary>
        private void comboGraphicsPreset_SelectedIndexChanged(object sender, EventArgs e)
            {
            GraphicsPreset preset = (GraphicsPreset)comboGraphicsPreset.SelectedIndex;
            _gs.Preset = preset;
            SettingsToControls();
            PresetGroupEnabled(preset == GraphicsPreset.Custom);
            OnValueChanged();
            }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
            {
            // Releases the designer container only on an explicit Dispose, not from a finalizer;
            // base.Dispose then handles the control and its child controls.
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
            this.lblDisplayDriver = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lblGraphicsPreset = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lblAntialiasing = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lblShadingModel = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lblPixelCulling = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.nudPixelCulling = new QUADATO.Harness.Primitives.StdControls.NudStd();
            this.gbGraphicsSettings = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.cboxBackfaceCulling = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.cboxLocalSoftShadows = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.cboxContourEdges = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.comboShadingModel = new PIEnumCombo();
            this.comboAntialiasing = new PIEnumCombo();
            this.comboGraphicsPreset = new PIEnumCombo();
            this.gbConstantFramerate = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.nudCFRThreshold = new QUADATO.Harness.Primitives.StdControls.NudStd();
            this.lblCFRThreshold = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.cboxCFREnable = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.comboDisplayDriver = new PIEnumCombo();
            this.chbFastTransparency = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            ((System.ComponentModel.ISupportInitialize)(this.nudPixelCulling)).BeginInit();
            this.gbGraphicsSettings.SuspendLayout();
            this.gbConstantFramerate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCFRThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDisplayDriver
            // 
            this.lblDisplayDriver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblDisplayDriver.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDisplayDriver.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDisplayDriver.Location = new System.Drawing.Point(3, 3);
            this.lblDisplayDriver.Name = "lblDisplayDriver";
            this.lblDisplayDriver.Size = new System.Drawing.Size(341, 23);
            this.lblDisplayDriver.TabIndex = 0;
            this.lblDisplayDriver.Text = "#DISPLAY DRIVER";
            // 
            // lblGraphicsPreset
            // 
            this.lblGraphicsPreset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblGraphicsPreset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGraphicsPreset.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblGraphicsPreset.Location = new System.Drawing.Point(7, 5);
            this.lblGraphicsPreset.Name = "lblGraphicsPreset";
            this.lblGraphicsPreset.Size = new System.Drawing.Size(334, 23);
            this.lblGraphicsPreset.TabIndex = 0;
            this.lblGraphicsPreset.Text = "#PRESET";
            // 
            // lblAntialiasing
            // 
            this.lblAntialiasing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblAntialiasing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAntialiasing.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblAntialiasing.Location = new System.Drawing.Point(7, 60);
            this.lblAntialiasing.Name = "lblAntialiasing";
            this.lblAntialiasing.Size = new System.Drawing.Size(334, 23);
            this.lblAntialiasing.TabIndex = 2;
            this.lblAntialiasing.Text = "#ANTIALIASING";
            // 
            // lblShadingModel
            // 
            this.lblShadingModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblShadingModel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShadingModel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblShadingModel.Location = new System.Drawing.Point(6, 115);
            this.lblShadingModel.Name = "lblShadingModel";
            this.lblShadingModel.Size = new System.Drawing.Size(334, 23);
            this.lblShadingModel.TabIndex = 4;
            this.lblShadingModel.Text = "#SHADING MODEL";
            // 
            // lblPixelCulling
            // 
            this.lblPixelCulling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblPixelCulling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPixelCulling.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPixelCulling.Location = new System.Drawing.Point(7, 170);
            this.lblPixelCulling.Name = "lblPixelCulling";
            this.lblPixelCulling.Size = new System.Drawing.Size(334, 23);
            this.lblPixelCulling.TabIndex = 6;
            this.lblPixelCulling.Text = "#PIXEL CULLING";
            // 
            // nudPixelCulling
            // 
            this.nudPixelCulling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.nudPixelCulling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nudPixelCulling.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.nudPixelCulling.Location = new System.Drawing.Point(7, 199);
            this.nudPixelCulling.MaxValue = 100;
            this.nudPixelCulling.MinValue = 0;
            this.nudPixelCulling.Name = "nudPixelCulling";
            this.nudPixelCulling.ShowUpDown = true;
            this.nudPixelCulling.Size = new System.Drawing.Size(334, 20);
            this.nudPixelCulling.TabIndex = 7;
            // 
            // gbGraphicsSettings
            // 
            this.gbGraphicsSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.gbGraphicsSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbGraphicsSettings.Controls.Add(this.chbFastTransparency);
            this.gbGraphicsSettings.Controls.Add(this.cboxBackfaceCulling);
            this.gbGraphicsSettings.Controls.Add(this.cboxLocalSoftShadows);
            this.gbGraphicsSettings.Controls.Add(this.cboxContourEdges);
            this.gbGraphicsSettings.Controls.Add(this.nudPixelCulling);
            this.gbGraphicsSettings.Controls.Add(this.lblPixelCulling);
            this.gbGraphicsSettings.Controls.Add(this.comboShadingModel);
            this.gbGraphicsSettings.Controls.Add(this.lblShadingModel);
            this.gbGraphicsSettings.Controls.Add(this.comboAntialiasing);
            this.gbGraphicsSettings.Controls.Add(this.lblAntialiasing);
            this.gbGraphicsSettings.Controls.Add(this.comboGraphicsPreset);
            this.gbGraphicsSettings.Controls.Add(this.lblGraphicsPreset);
            this.gbGraphicsSettings.DrawTitleBox = false;
            this.gbGraphicsSettings.Location = new System.Drawing.Point(3, 58);
            this.gbGraphicsSettings.Name = "gbGraphicsSettings";
            this.gbGraphicsSettings.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.gbGraphicsSettings.Size = new System.Drawing.Size(347, 355);
            // 
            // 
            // 
            this.gbGraphicsSettings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbGraphicsSettings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbGraphicsSettings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbGraphicsSettings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbGraphicsSettings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.gbGraphicsSettings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbGraphicsSettings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbGraphicsSettings.TabIndex = 2;
            this.gbGraphicsSettings.Text = "#GRAPHICS SETTINGS";
            // 
            // cboxBackfaceCulling
            // 
            this.cboxBackfaceCulling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.cboxBackfaceCulling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cboxBackfaceCulling.FocusCuesEnabled = false;
            this.cboxBackfaceCulling.Location = new System.Drawing.Point(7, 283);
            this.cboxBackfaceCulling.Name = "cboxBackfaceCulling";
            this.cboxBackfaceCulling.Size = new System.Drawing.Size(327, 23);
            this.cboxBackfaceCulling.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboxBackfaceCulling.TabIndex = 10;
            this.cboxBackfaceCulling.Text = "#BACKFACE CULLING";
            // 
            // cboxLocalSoftShadows
            // 
            this.cboxLocalSoftShadows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.cboxLocalSoftShadows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cboxLocalSoftShadows.FocusCuesEnabled = false;
            this.cboxLocalSoftShadows.Location = new System.Drawing.Point(7, 254);
            this.cboxLocalSoftShadows.Name = "cboxLocalSoftShadows";
            this.cboxLocalSoftShadows.Size = new System.Drawing.Size(327, 23);
            this.cboxLocalSoftShadows.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboxLocalSoftShadows.TabIndex = 9;
            this.cboxLocalSoftShadows.Text = "#LOCAL SOFT SHADOWS";
            // 
            // cboxContourEdges
            // 
            this.cboxContourEdges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.cboxContourEdges.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cboxContourEdges.FocusCuesEnabled = false;
            this.cboxContourEdges.Location = new System.Drawing.Point(7, 225);
            this.cboxContourEdges.Name = "cboxContourEdges";
            this.cboxContourEdges.Size = new System.Drawing.Size(327, 23);
            this.cboxContourEdges.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboxContourEdges.TabIndex = 8;
            this.cboxContourEdges.Text = "#CONTOUR EDGES";
            // 
            // comboShadingModel
            // 
            this.comboShadingModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboShadingModel.DisplayMember = "Text";
            this.comboShadingModel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboShadingModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboShadingModel.FormattingEnabled = true;
            this.comboShadingModel.ItemHeight = 14;
            this.comboShadingModel.Location = new System.Drawing.Point(7, 144);
            this.comboShadingModel.Name = "comboShadingModel";
            this.comboShadingModel.ReadOnly = false;
            this.comboShadingModel.Size = new System.Drawing.Size(334, 20);
            this.comboShadingModel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboShadingModel.TabIndex = 5;
            // 
            // comboAntialiasing
            // 
            this.comboAntialiasing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboAntialiasing.DisplayMember = "Text";
            this.comboAntialiasing.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboAntialiasing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAntialiasing.FormattingEnabled = true;
            this.comboAntialiasing.ItemHeight = 14;
            this.comboAntialiasing.Location = new System.Drawing.Point(6, 89);
            this.comboAntialiasing.Name = "comboAntialiasing";
            this.comboAntialiasing.ReadOnly = false;
            this.comboAntialiasing.Size = new System.Drawing.Size(334, 20);
            this.comboAntialiasing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboAntialiasing.TabIndex = 3;
            // 
            // comboGraphicsPreset
            // 
            this.comboGraphicsPreset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboGraphicsPreset.DisplayMember = "Text";
            this.comboGraphicsPreset.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboGraphicsPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGraphicsPreset.FormattingEnabled = true;
            this.comboGraphicsPreset.ItemHeight = 14;
            this.comboGraphicsPreset.Location = new System.Drawing.Point(7, 34);
            this.comboGraphicsPreset.Name = "comboGraphicsPreset";
            this.comboGraphicsPreset.ReadOnly = false;
            this.comboGraphicsPreset.Size = new System.Drawing.Size(334, 20);
            this.comboGraphicsPreset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboGraphicsPreset.TabIndex = 1;
            // 
            // gbConstantFramerate
            // 
            this.gbConstantFramerate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.gbConstantFramerate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbConstantFramerate.Controls.Add(this.nudCFRThreshold);
            this.gbConstantFramerate.Controls.Add(this.lblCFRThreshold);
            this.gbConstantFramerate.Controls.Add(this.cboxCFREnable);
            this.gbConstantFramerate.DrawTitleBox = false;
            this.gbConstantFramerate.Location = new System.Drawing.Point(3, 423);
            this.gbConstantFramerate.Name = "gbConstantFramerate";
            this.gbConstantFramerate.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.gbConstantFramerate.Size = new System.Drawing.Size(347, 118);
            // 
            // 
            // 
            this.gbConstantFramerate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbConstantFramerate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbConstantFramerate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbConstantFramerate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbConstantFramerate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.gbConstantFramerate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbConstantFramerate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbConstantFramerate.TabIndex = 3;
            this.gbConstantFramerate.Text = "#CONSTANT FRAMERATE";
            // 
            // nudCFRThreshold
            // 
            this.nudCFRThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.nudCFRThreshold.BackgroundStyle.Class = "DateTimeInputBackground";
            this.nudCFRThreshold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nudCFRThreshold.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.nudCFRThreshold.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.nudCFRThreshold.Location = new System.Drawing.Point(7, 65);
            this.nudCFRThreshold.MaxValue = 100;
            this.nudCFRThreshold.MinValue = 0;
            this.nudCFRThreshold.Name = "nudCFRThreshold";
            this.nudCFRThreshold.ShowUpDown = true;
            this.nudCFRThreshold.Size = new System.Drawing.Size(334, 20);
            this.nudCFRThreshold.TabIndex = 2;
            // 
            // lblCFRThreshold
            // 
            this.lblCFRThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblCFRThreshold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCFRThreshold.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCFRThreshold.Location = new System.Drawing.Point(7, 35);
            this.lblCFRThreshold.Name = "lblCFRThreshold";
            this.lblCFRThreshold.Size = new System.Drawing.Size(333, 23);
            this.lblCFRThreshold.TabIndex = 1;
            this.lblCFRThreshold.Text = "#THRESHOLD";
            // 
            // cboxCFREnable
            // 
            this.cboxCFREnable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.cboxCFREnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cboxCFREnable.FocusCuesEnabled = false;
            this.cboxCFREnable.Location = new System.Drawing.Point(6, 5);
            this.cboxCFREnable.Name = "cboxCFREnable";
            this.cboxCFREnable.Size = new System.Drawing.Size(334, 23);
            this.cboxCFREnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboxCFREnable.TabIndex = 0;
            this.cboxCFREnable.Text = "#ENABLE";
            // 
            // comboDisplayDriver
            // 
            this.comboDisplayDriver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboDisplayDriver.DisplayMember = "Text";
            this.comboDisplayDriver.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboDisplayDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDisplayDriver.FormattingEnabled = true;
            this.comboDisplayDriver.ItemHeight = 14;
            this.comboDisplayDriver.Location = new System.Drawing.Point(3, 32);
            this.comboDisplayDriver.Name = "comboDisplayDriver";
            this.comboDisplayDriver.ReadOnly = false;
            this.comboDisplayDriver.Size = new System.Drawing.Size(347, 20);
            this.comboDisplayDriver.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboDisplayDriver.TabIndex = 1;
            // 
            // chbFastTransparency
            // 
            this.chbFastTransparency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chbFastTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbFastTransparency.FocusCuesEnabled = false;
            this.chbFastTransparency.Location = new System.Drawing.Point(7, 312);
            this.chbFastTransparency.Name = "chbFastTransparency";
            this.chbFastTransparency.Size = new System.Drawing.Size(327, 23);
            this.chbFastTransparency.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbFastTransparency.TabIndex = 11;
            this.chbFastTransparency.Text = "#Fast Transparency";
            // 
            // GraphicsEditor3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbConstantFramerate);
            this.Controls.Add(this.gbGraphicsSettings);
            this.Controls.Add(this.comboDisplayDriver);
            this.Controls.Add(this.lblDisplayDriver);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "GraphicsEditor3D";
            this.Size = new System.Drawing.Size(353, 551);
            ((System.ComponentModel.ISupportInitialize)(this.nudPixelCulling)).EndInit();
            this.gbGraphicsSettings.ResumeLayout(false);
            this.gbConstantFramerate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudCFRThreshold)).EndInit();
            this.ResumeLayout(false);

            }
        #endregion
        }
    }
