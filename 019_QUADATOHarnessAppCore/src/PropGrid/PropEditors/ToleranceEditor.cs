/*
 * Edits ToleranceSettings with two radio buttons choosing absolute or relative tolerance and a
 * value field for each, one in length units and one in percent. SetValue takes the settings and
 * builds a Property for each field from their stored values; UpdateState then checks the radio
 * button matching ToleranceType and enables only its field. Choosing a radio button writes
 * ToleranceType back into the settings, and any radio or field change raises ValueChanged.
 * PrepareValueForSetToObj returns the result of Clone on the settings.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors {
    public class ToleranceEditor : UserControl, IPropertyBarControl {
        private ToleranceSettings _settings;
        private bool _readOnly;
        private System.ComponentModel.IContainer components;
        private Primitives.StdControls.RadioButtonStd rbRelative;
        private Primitives.StdControls.RadioButtonStd rbAbsolute;
        private Primitives.Editors.PropertyEditors.PropEdit peAbsolute;
        private Primitives.Editors.PropertyEditors.PropEdit peRelative;

        #region IPropertyBarControl Members

        public event EventHandler ValueChanged;

        public ToleranceEditor() {
            InitializeComponent();
            // Defaults exist before any SetValue call so UpdateState can read ToleranceType from
            // the constructor on.
            _settings = new ToleranceSettings();
            rbAbsolute.Text = Singleton<LRS>.Instance["PropGrid", "pgnAbsoluteTolerance", "pgnAbsoluteTolerance"];
            rbRelative.Text = Singleton<LRS>.Instance["PropGrid", "pgnRelativeTolerance", "pgnRelativeTolerance"];
            UpdateState();
        }

        public void SetValue(object[] vals, object[] senders) {
            // Only a single ToleranceSettings value is taken; null, an empty array, several values
            // such as two selected objects, or another type all fall back to new default settings.
            if (vals != null && vals.Length == 1 && vals[0] is ToleranceSettings) {
                _settings = (ToleranceSettings)vals[0];
            } else {
                _settings = new ToleranceSettings();
            }

            peAbsolute.Property =
                Core.Props.Property.CreateCustom(UNIT_CLASS.LENGTH, _settings.AbsoluteTolerance);
            peRelative.Property =
                Core.Props.Property.CreateCustom(UNIT_CLASS.PERCENT, _settings.RelativeTolerance);
            UpdateState();
        }

        public bool ReadOnly {
            get { return _readOnly; }
            set {
                _readOnly = value;
                // Both radio buttons and both fields are locked, then UpdateState still sets each
                // field's Enabled by type; an enabled field stays uneditable through its ReadOnly
                // flag.
                rbRelative.Enabled = rbAbsolute.Enabled = !_readOnly;
                peAbsolute.ReadOnly = peRelative.ReadOnly = _readOnly;
                UpdateState();
            }
        }

        public object PrepareValueForSetToObj(object valueinObj) {
            // Returns the result of Clone on the held settings; valueinObj is not used.
            return _settings.Clone();
        }
        #endregion

        private void RadioButtonChanged(object sender, EventArgs e) {
            // Only rbAbsolute is read, so a change on either button sets Absolute when rbAbsolute
            // is checked and Relative otherwise.
            _settings.ToleranceType = rbAbsolute.Checked ? ToleranceTypeEnum.Absolute : ToleranceTypeEnum.Relative;
            UpdateState();
            OnToleranceValueChanged(this, System.EventArgs.Empty);
        }

        private void OnToleranceValueChanged(object sender, System.EventArgs e) {
            if (this.ValueChanged != null) {
                this.ValueChanged(this, System.EventArgs.Empty);
            }
        }

        private void UpdateState() {
            // Each field is enabled only while ToleranceType names its kind; for example, Relative
            // checks rbRelative, enables peRelative and disables peAbsolute.
            rbAbsolute.Checked = peAbsolute.Enabled = _settings.ToleranceType == ToleranceTypeEnum.Absolute;
            rbRelative.Checked = peRelative.Enabled = _settings.ToleranceType == ToleranceTypeEnum.Relative;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            peRelative = new Primitives.Editors.PropertyEditors.PropEdit();
            rbRelative = new Primitives.StdControls.RadioButtonStd();
            peAbsolute = new Primitives.Editors.PropertyEditors.PropEdit();
            rbAbsolute = new Primitives.StdControls.RadioButtonStd();
            SuspendLayout();
            // peRelative
            peRelative.AllowNegative = false;
            peRelative.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            peRelative.EnterSelectsNextControl = false;
            peRelative.ForeColor = Color.Black;
            peRelative.IsControlInvalid = false;
            peRelative.Location = new Point(95, 29);
            peRelative.MultiLine = false;
            peRelative.Name = "peRelative";
            peRelative.ReadOnly = false;
            peRelative.Size = new Size(209, 20);
            peRelative.TabIndex = 4;
            peRelative.Tag = "@nolrs";
            peRelative.Type = UNIT_CLASS.PERCENT;
            peRelative.ValueChanged += new EventHandler(OnToleranceValueChanged);
            // rbRelative
            rbRelative.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rbRelative.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            rbRelative.IsControlInvalid = false;
            rbRelative.Location = new Point(0, 26);
            rbRelative.Name = "rbRelative";
            rbRelative.Size = new Size(89, 23);
            rbRelative.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            rbRelative.TabIndex = 3;
            rbRelative.Text = "#Relative";
            rbRelative.CheckedChanged += new EventHandler(RadioButtonChanged);
            // peAbsolute
            peAbsolute.AllowNegative = false;
            peAbsolute.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            peAbsolute.EnterSelectsNextControl = false;
            peAbsolute.ForeColor = Color.Black;
            peAbsolute.IsControlInvalid = false;
            peAbsolute.Location = new Point(95, 3);
            peAbsolute.MultiLine = false;
            peAbsolute.Name = "peAbsolute";
            peAbsolute.ReadOnly = false;
            peAbsolute.Size = new Size(209, 20);
            peAbsolute.TabIndex = 2;
            peAbsolute.Tag = "@nolrs";
            peAbsolute.Type = UNIT_CLASS.LENGTH;
            peAbsolute.ValueChanged += new EventHandler(OnToleranceValueChanged);
            // rbAbsolute
            rbAbsolute.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rbAbsolute.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            rbAbsolute.Checked = true;
            rbAbsolute.CheckState = CheckState.Checked;
            rbAbsolute.CheckValue = "Y";
            rbAbsolute.IsControlInvalid = false;
            rbAbsolute.Location = new Point(0, 3);
            rbAbsolute.Name = "rbAbsolute";
            rbAbsolute.Size = new Size(89, 23);
            rbAbsolute.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            rbAbsolute.TabIndex = 1;
            rbAbsolute.Text = "#Absolute";
            rbAbsolute.CheckedChanged += new EventHandler(RadioButtonChanged);
            // ToleranceEditor
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(peRelative);
            Controls.Add(rbRelative);
            Controls.Add(peAbsolute);
            Controls.Add(rbAbsolute);
            Name = "ToleranceEditor";
            Size = new Size(307, 54);
            ResumeLayout(false);
        }
    }
}
