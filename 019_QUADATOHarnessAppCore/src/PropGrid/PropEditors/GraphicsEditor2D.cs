/*
 * Edits a GraphicsSettings2D through two enum combo boxes and a numeric box. SetValue stores the
 * settings and copies its fields into the controls. PrepareValueForSetToObj copies the controls
 * back into the stored settings and returns them. Every control's change event goes to the base
 * class's AnyControlChanged handler, and SettingsToControls and ControlsToSettings are the two
 * directions of one field mapping.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    #region GraphicsEditor2D

    /// <summary>
    /// Property editor for 2D graphics settings.
    /// </summary>
    public class GraphicsEditor2D : GraphicsEditorBase, IPropertyBarControl
    {
        /// <summary>
        /// Set only by SetValue; ControlsToSettings writes into it and PrepareValueForSetToObj
        /// returns it.
        /// </summary>
        private GraphicsSettings2D _gs;

        #region Constructors

        public GraphicsEditor2D()
        {
            InitializeComponent();
            lblDisplayDriver.Text = LRS.Instance["PropGrid", "pgnDisplayDriver", "pgnDisplayDriver"];
            lblAntialiasing.Text = LRS.Instance["PropGrid", "pgnAntialiasing", "pgnAntialiasing"];
            lblTextGreekingLimit.Text = LRS.Instance["PropGrid", "pgnTextGreekingLimit", "pgnTextGreekingLimit"];

            comboDisplayDriver.SetEnum(typeof(Core.Graphicals.DriverType), Core.Graphicals.DriverType.Direct3D);
            comboAntialiasing.SetEnum(typeof(Core.Graphicals.AntialiasingType));

            // Handlers are attached after the combos are filled, so filling them here never
            // reaches AnyControlChanged.
            comboDisplayDriver.SelectedIndexChanged += AnyControlChanged;
            comboAntialiasing.SelectedIndexChanged += AnyControlChanged;
            nudTextGreekingLimit.ValueChanged += AnyControlChanged;
        }
        #endregion

        #region Implementation of Interfaces

        #region IPropertyBarControl interface

        public object PrepareValueForSetToObj(object valueinObj)
        {
            // SetValue must have stored settings first, because the controls are written into _gs
            // before it is returned; valueinObj is not read.
            ControlsToSettings();
            return _gs;
        }

        public void SetValue(object[] vals, object[] senders)
        {
            // Only a single GraphicsSettings2D is taken. A multi-object selection or any other
            // type leaves the previous settings and controls unchanged.
            if (vals.Length == 1 && vals[0] is GraphicsSettings2D)
            {
                _gs = (GraphicsSettings2D)vals[0];
                SettingsToControls();
            }
        }
        #endregion

        #endregion

        #region Methods

        protected override void SettingsToControls()
        {
            // The enum value is used directly as the list index, so DriverType value 1 selects the
            // second entry.
            comboDisplayDriver.SelectedIndex = (int)_gs.DisplayDriver;
            comboAntialiasing.SelectedIndex = AntialiasingTypeToComboIndex(_gs.Antialiasing);
            // The designer limits this box to the range 0 to 100.
            nudTextGreekingLimit.Value = _gs.TextGreekingLimit;
        }

        protected override void ControlsToSettings()
        {
            // This reverses SettingsToControls: index 1 casts back to DriverType value 1.
            // Antialiasing goes through the base-class index conversion instead of a cast.
            _gs.DisplayDriver = (Core.Graphicals.DriverType)comboDisplayDriver.SelectedIndex;
            _gs.Antialiasing = ComboIndexToAntialiasingType(comboAntialiasing.SelectedIndex);
            _gs.TextGreekingLimit = nudTextGreekingLimit.Value;
        }
        #endregion

        #region Dispose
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
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDisplayDriver = new Primitives.StdControls.LabelStd();
            this.comboDisplayDriver = new QUADATO.Harness.AppCore.PropGrid.PIEnumCombo();
            this.lblAntialiasing = new Primitives.StdControls.LabelStd();
            this.comboAntialiasing = new QUADATO.Harness.AppCore.PropGrid.PIEnumCombo();
            this.lblTextGreekingLimit = new Primitives.StdControls.LabelStd();
            this.nudTextGreekingLimit = new Primitives.StdControls.NudStd();
            ((System.ComponentModel.ISupportInitialize)(this.nudTextGreekingLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDisplayDriver
            // 
            this.lblDisplayDriver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisplayDriver.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDisplayDriver.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDisplayDriver.Location = new System.Drawing.Point(3, 0);
            this.lblDisplayDriver.Name = "lblDisplayDriver";
            this.lblDisplayDriver.Size = new System.Drawing.Size(338, 23);
            this.lblDisplayDriver.TabIndex = 0;
            this.lblDisplayDriver.Text = "#DISPLAY DRIVER";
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
            this.comboDisplayDriver.Location = new System.Drawing.Point(3, 29);
            this.comboDisplayDriver.Name = "comboDisplayDriver";
            this.comboDisplayDriver.ReadOnly = false;
            this.comboDisplayDriver.Size = new System.Drawing.Size(338, 20);
            this.comboDisplayDriver.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.comboDisplayDriver.TabIndex = 1;
            // 
            // lblAntialiasing
            // 
            this.lblAntialiasing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAntialiasing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAntialiasing.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblAntialiasing.Location = new System.Drawing.Point(3, 55);
            this.lblAntialiasing.Name = "lblAntialiasing";
            this.lblAntialiasing.Size = new System.Drawing.Size(338, 23);
            this.lblAntialiasing.TabIndex = 2;
            this.lblAntialiasing.Text = "#ANTIALIASING";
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
            this.comboAntialiasing.Location = new System.Drawing.Point(3, 84);
            this.comboAntialiasing.Name = "comboAntialiasing";
            this.comboAntialiasing.ReadOnly = false;
            this.comboAntialiasing.Size = new System.Drawing.Size(338, 20);
            this.comboAntialiasing.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.comboAntialiasing.TabIndex = 3;
            // 
            // lblTextGreekingLimit
            // 
            this.lblTextGreekingLimit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTextGreekingLimit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTextGreekingLimit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTextGreekingLimit.Location = new System.Drawing.Point(3, 110);
            this.lblTextGreekingLimit.Name = "lblTextGreekingLimit";
            this.lblTextGreekingLimit.Size = new System.Drawing.Size(338, 23);
            this.lblTextGreekingLimit.TabIndex = 4;
            this.lblTextGreekingLimit.Text = "#TEXT GREEKING LIMIT";
            // 
            // nudTextGreekingLimit
            // 
            this.nudTextGreekingLimit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudTextGreekingLimit.BackgroundStyle.Class = "DateTimeInputBackground";
            this.nudTextGreekingLimit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nudTextGreekingLimit.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.nudTextGreekingLimit.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.nudTextGreekingLimit.Location = new System.Drawing.Point(3, 139);
            this.nudTextGreekingLimit.MaxValue = 100;
            this.nudTextGreekingLimit.MinValue = 0;
            this.nudTextGreekingLimit.Name = "nudTextGreekingLimit";
            this.nudTextGreekingLimit.ShowUpDown = true;
            this.nudTextGreekingLimit.Size = new System.Drawing.Size(338, 20);
            this.nudTextGreekingLimit.TabIndex = 5;
            // 
            // GraphicsEditor2D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nudTextGreekingLimit);
            this.Controls.Add(this.lblTextGreekingLimit);
            this.Controls.Add(this.comboDisplayDriver);
            this.Controls.Add(this.lblDisplayDriver);
            this.Controls.Add(this.lblAntialiasing);
            this.Controls.Add(this.comboAntialiasing);
            this.Name = "GraphicsEditor2D";
            this.Size = new System.Drawing.Size(350, 204);
            ((System.ComponentModel.ISupportInitialize)(this.nudTextGreekingLimit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Attributes
        private IContainer components;
        private Primitives.StdControls.LabelStd lblDisplayDriver;
        private PIEnumCombo comboDisplayDriver;
        private Primitives.StdControls.LabelStd lblAntialiasing;
        private PIEnumCombo comboAntialiasing;
        private Primitives.StdControls.LabelStd lblTextGreekingLimit;
        private Primitives.StdControls.NudStd nudTextGreekingLimit;
        #endregion
    }
    #endregion
}
