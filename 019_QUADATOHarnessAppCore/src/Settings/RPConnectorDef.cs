/*
 * Edits a connector definition in the property bar. SetValue loads an RPConnectorDefinition into
 * the child controls, user edits raise ValueChanged, and PrepareValueForSetToObj builds the value
 * to write back. The init flag keeps ValueChanged quiet while SetValue fills the controls.
 * PrepareValueForSetToObj returns null until SetValue has run; afterwards it returns the held
 * definition if nothing differs, or a new definition with a fresh ID if something does.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.Settings
{
    public class RPConnectorDef : UserControl, IPropertyBarControl
    {
        #region Fields
        /// <summary>
        /// Definition last passed to SetValue. Edits are compared against it, and it is returned
        /// as-is when nothing changed.
        /// </summary>
        private RPConnectorDefinition _cnDef;
        /// <summary>
        /// True only while SetValue pushes values into the controls, so their change events do not
        /// raise ValueChanged.
        /// </summary>
        private bool init;
        #endregion

        #region Constructors
        public RPConnectorDef()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        public object PrepareValueForSetToObj(object valueinObj)
        {
            RPConnectorDefinition temp = new RPConnectorDefinition();
            if (_cnDef == null) { return null; }
            temp.ShowBeforePlace = chShowBeforePlacing.Checked;
            // ShowBeforePlace is also written onto the held definition and is left out of the
            // comparison below, so a change to it alone returns the held object carrying the new
            // flag.
            _cnDef.ShowBeforePlace = chShowBeforePlacing.Checked;
            temp.Color = cpiShapeColor.Color;
            temp.ColorPin = cpiPinColor.Color;
            temp.Flat = chFlat.Checked;
            // The size editors hand back text, which is parsed into the new definition's Size and
            // SizePin.
            temp.Size.Parse(peShapeSize.GetValueFromControl());
            temp.SizePin.Parse(pePinSize.GetValueFromControl());
            // The pin count is wrapped as an INT property of unit class COUNT; the spinner limits
            // it to 0..100.
            temp.PinCount = new Property(new PropDef(QUADATO.Harness.Common.UNIT_CLASS.COUNT, string.Empty, QUADATO.Harness.Common.PROP_TYPE.INT), new ValueHolder(iiPinCount.Value));
            temp.PinNamePrefix = txtPinNamePrefix.Text;

            // Shape is None whenever neither Cylinder nor Box is checked.
            if (rbCylinder.Checked)
                temp.Shape = RPConnectorShape.Cylinder;
            else if (rbBox.Checked)
                temp.Shape = RPConnectorShape.Box;
            else
                temp.Shape = RPConnectorShape.None;

            // Numeric values use EqualsWithEps so tiny floating differences do not count as edits.
            // Example: changing only the pin color returns temp with a new ID, while touching
            // nothing returns _cnDef itself.
            if (temp.Color != _cnDef.Color ||
                temp.Shape != _cnDef.Shape ||
                temp.Flat != _cnDef.Flat ||
                temp.ColorPin != _cnDef.ColorPin ||
                !temp.PinCount.ValueHolder.NumVal.EqualsWithEps(_cnDef.PinCount.ValueHolder.NumVal) ||
                !temp.Size.ValueHolder.NumVal.EqualsWithEps(_cnDef.Size.ValueHolder.NumVal) ||
                !temp.SizePin.ValueHolder.NumVal.EqualsWithEps(_cnDef.SizePin.ValueHolder.NumVal) ||
                temp.PinNamePrefix != _cnDef.PinNamePrefix)
            {
                // The ID pairs a new GUID with the THICKNESS property's numeric value cast to int,
                // which drops any fraction (2.7 becomes 2).
                Property p = new Property(PropDefArray.Instance.GetProperty(Core.Props.FLEX_PROPERTY.THICKNESS));
                p.ValueString();
                temp.ID = new QUADATO.Harness.Core.Common.GUIDVer(GuidUtils.GenerateGUID(), (int)p.ValueHolder.NumVal);
                return temp;
            }
            return _cnDef;
        }

        public event EventHandler ValueChanged;
        /// <summary>
        /// Only vals[0] is read, and it is expected to be an RPConnectorDefinition; senders is
        /// ignored.
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
        {
            init = true;
            _cnDef = vals[0] as RPConnectorDefinition;

            cpiShapeColor.Color = _cnDef.Color;
            // Sizes are cloned so the editors never modify the held definition before the
            // comparison.
            peShapeSize.Property = _cnDef.Size.Clone();
            cpiPinColor.Color = _cnDef.ColorPin;
            pePinSize.Property = _cnDef.SizePin.Clone();
            // The stored count is numeric; Convert.ToInt32 rounds it to the nearest int.
            iiPinCount.Value = Convert.ToInt32(_cnDef.PinCount.ValueHolder.NumVal);
            chShowBeforePlacing.Checked = _cnDef.ShowBeforePlace;
            txtPinNamePrefix.Text = _cnDef.PinNamePrefix;
            if (_cnDef.Shape == RPConnectorShape.Cylinder)
            {
                rbCylinder.Checked = true;
            }
            else
                if (_cnDef.Shape == RPConnectorShape.Box)
            {
                rbBox.Checked = true;
            }
            else
            {
                rbNone.Checked = true;
            }
            chFlat.Checked = _cnDef.Flat;
            init = false;
        }
        /// <summary>
        /// Always reports editable; the setter discards its value.
        /// </summary>
        public bool ReadOnly { get { return false; } set { } }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Leaving the whole control also reports a change, which covers the prefix box and the
        /// show-before-placing box, since neither has its own handler.
        /// </summary>
        private void RPConnectorDef_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void OnValueChanged()
        {
            if (this.ValueChanged != null && !init)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        private void peSize_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        /// <summary>
        /// Shared by all three shape radio buttons. Only the newly checked one raises, so one shape
        /// switch produces one event rather than two.
        /// </summary>
        private void rbBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Utils.ObjectIs<RadioButtonStd>(sender))
            {
                if (((RadioButtonStd)sender).Checked)
                {
                    OnValueChanged();
                }
            }
        }

        /// <summary>
        /// Wired to the connector color picker.
        /// </summary>
        private void cpiBackgroundColor_SelectedColorChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void iiPinCount_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void cpiPinColor_SelectedColorChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void chFlat_CheckedChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void pePinSize_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }
        #endregion Private Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Releases the held definition along with the control.
            _cnDef = null;
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        protected Primitives.StdControls.LabelStd lblShapeColor;
        private Primitives.Editors.ColorPicker.ComboBoxColorPicker cpiShapeColor;
        protected Primitives.StdControls.RadioButtonStd rbCylinder;
        protected Primitives.StdControls.RadioButtonStd rbBox;

        protected Primitives.StdControls.LabelStd lblShapeType;
        protected Primitives.StdControls.LabelStd lblShapeSize;
        private Primitives.Editors.PropertyEditors.PropEdit peShapeSize;
        private Primitives.Editors.ColorPicker.ComboBoxColorPicker cpiPinColor;
        protected Primitives.StdControls.LabelStd lblPinColor;
        private Primitives.Editors.PropertyEditors.PropEdit pePinSize;
        protected Primitives.StdControls.LabelStd lblPinSize;
        private CheckBoxX chFlat;
        protected Primitives.StdControls.RadioButtonStd rbNone;
        private Common.LrsSystem.LangRes langRes1;
        protected Primitives.StdControls.LabelStd lblPinCount;
        private Primitives.StdControls.NudStd iiPinCount;
        private CheckBoxX chShowBeforePlacing;
        protected Primitives.StdControls.LabelStd lblPinNamePrefix;
        private Primitives.StdControls.TextBoxStd txtPinNamePrefix;

        /// <summary>
        /// Designer layout and event wiring: the size editors and the pin spinner report on Leave,
        /// while the color pickers, radio buttons and Flat box report on change.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblShapeColor = new Primitives.StdControls.LabelStd();
            this.cpiShapeColor = new Primitives.Editors.ColorPicker.ComboBoxColorPicker();
            this.rbCylinder = new Primitives.StdControls.RadioButtonStd();
            this.rbBox = new Primitives.StdControls.RadioButtonStd();
            this.lblShapeType = new Primitives.StdControls.LabelStd();
            this.lblShapeSize = new Primitives.StdControls.LabelStd();
            this.peShapeSize = new Primitives.Editors.PropertyEditors.PropEdit();
            this.cpiPinColor = new Primitives.Editors.ColorPicker.ComboBoxColorPicker();
            this.lblPinColor = new Primitives.StdControls.LabelStd();
            this.pePinSize = new Primitives.Editors.PropertyEditors.PropEdit();
            this.lblPinSize = new Primitives.StdControls.LabelStd();
            this.chFlat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbNone = new Primitives.StdControls.RadioButtonStd();
            this.langRes1 = new Common.LrsSystem.LangRes(this.components);
            this.lblPinCount = new Primitives.StdControls.LabelStd();
            this.iiPinCount = new Primitives.StdControls.NudStd();
            this.chShowBeforePlacing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPinNamePrefix = new Primitives.StdControls.LabelStd();
            this.txtPinNamePrefix = new Primitives.StdControls.TextBoxStd();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPinCount)).BeginInit();
            this.SuspendLayout();
            // lblShapeColor
            this.lblShapeColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShapeColor.AutoSize = true;
            this.lblShapeColor.BackColor = System.Drawing.Color.Transparent;
            this.lblShapeColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShapeColor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblShapeColor.Location = new System.Drawing.Point(3, 165);
            this.langRes1.SetLRSable(this.lblShapeColor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblShapeColor.Name = "lblShapeColor";
            this.lblShapeColor.Size = new System.Drawing.Size(83, 16);
            this.lblShapeColor.TabIndex = 3;
            this.lblShapeColor.Text = "Connector color:";
            // cpiShapeColor
            this.cpiShapeColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cpiShapeColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cpiShapeColor.DropDownHeight = 1;
            this.cpiShapeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cpiShapeColor.DropDownWidth = 1;
            this.cpiShapeColor.FormattingEnabled = true;
            this.cpiShapeColor.IntegralHeight = false;
            this.cpiShapeColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
            this.cpiShapeColor.Location = new System.Drawing.Point(3, 185);
            this.langRes1.SetLRSable(this.cpiShapeColor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cpiShapeColor.Name = "cpiShapeColor";
            this.cpiShapeColor.ShowAlpha = true;
            this.cpiShapeColor.Size = new System.Drawing.Size(172, 21);
            this.cpiShapeColor.TabIndex = 16;
            this.cpiShapeColor.SelectedColorChanged += new System.EventHandler(this.cpiBackgroundColor_SelectedColorChanged);
            // rbCylinder
            this.rbCylinder.AutoSize = true;
            this.rbCylinder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbCylinder.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbCylinder.Checked = true;
            this.rbCylinder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbCylinder.CheckValue = "Y";
            this.rbCylinder.Location = new System.Drawing.Point(3, 95);
            this.langRes1.SetLRSable(this.rbCylinder, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbCylinder.Name = "rbCylinder";
            this.rbCylinder.Size = new System.Drawing.Size(62, 16);
            this.rbCylinder.TabIndex = 14;
            this.rbCylinder.Text = "Cylinder";
            this.rbCylinder.CheckedChanged += new System.EventHandler(this.rbBox_CheckedChanged);
            // rbBox
            this.rbBox.AutoSize = true;
            this.rbBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbBox.Location = new System.Drawing.Point(3, 74);
            this.langRes1.SetLRSable(this.rbBox, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbBox.Name = "rbBox";
            this.rbBox.Size = new System.Drawing.Size(40, 16);
            this.rbBox.TabIndex = 13;
            this.rbBox.Text = "Box";
            this.rbBox.CheckedChanged += new System.EventHandler(this.rbBox_CheckedChanged);
            // lblShapeType
            this.lblShapeType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShapeType.AutoSize = true;
            this.lblShapeType.BackColor = System.Drawing.Color.Transparent;
            this.lblShapeType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShapeType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblShapeType.Location = new System.Drawing.Point(3, 31);
            this.langRes1.SetLRSable(this.lblShapeType, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblShapeType.Name = "lblShapeType";
            this.lblShapeType.Size = new System.Drawing.Size(88, 16);
            this.lblShapeType.TabIndex = 8;
            this.lblShapeType.Text = "Connector shape:";
            // lblShapeSize
            this.lblShapeSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShapeSize.AutoSize = true;
            this.lblShapeSize.BackColor = System.Drawing.Color.Transparent;
            this.lblShapeSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShapeSize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblShapeSize.Location = new System.Drawing.Point(3, 119);
            this.langRes1.SetLRSable(this.lblShapeSize, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblShapeSize.Name = "lblShapeSize";
            this.lblShapeSize.Size = new System.Drawing.Size(77, 16);
            this.lblShapeSize.TabIndex = 9;
            this.lblShapeSize.Text = "Connector size:";
            // peShapeSize
            this.peShapeSize.AllowNegative = false;
            this.peShapeSize.AllowZero = false;
            this.peShapeSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peShapeSize.ForeColor = System.Drawing.Color.Black;
            this.peShapeSize.Location = new System.Drawing.Point(3, 139);
            this.langRes1.SetLRSable(this.peShapeSize, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.peShapeSize.MultiLine = false;
            this.peShapeSize.Name = "peShapeSize";
            this.peShapeSize.ReadOnly = false;
            this.peShapeSize.Size = new System.Drawing.Size(172, 20);
            this.peShapeSize.TabIndex = 15;
            this.peShapeSize.Tag = "@nolrs";
            this.peShapeSize.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
            this.peShapeSize.Leave += new System.EventHandler(this.peSize_Leave);
            // cpiPinColor
            this.cpiPinColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cpiPinColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cpiPinColor.DropDownHeight = 1;
            this.cpiPinColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cpiPinColor.DropDownWidth = 1;
            this.cpiPinColor.FormattingEnabled = true;
            this.cpiPinColor.IntegralHeight = false;
            this.cpiPinColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
            this.cpiPinColor.Location = new System.Drawing.Point(3, 328);
            this.langRes1.SetLRSable(this.cpiPinColor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cpiPinColor.Name = "cpiPinColor";
            this.cpiPinColor.ShowAlpha = true;
            this.cpiPinColor.Size = new System.Drawing.Size(172, 21);
            this.cpiPinColor.TabIndex = 19;
            this.cpiPinColor.SelectedColorChanged += new System.EventHandler(this.cpiPinColor_SelectedColorChanged);
            // lblPinColor
            this.lblPinColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinColor.AutoSize = true;
            this.lblPinColor.BackColor = System.Drawing.Color.Transparent;
            this.lblPinColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPinColor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPinColor.Location = new System.Drawing.Point(3, 308);
            this.langRes1.SetLRSable(this.lblPinColor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblPinColor.Name = "lblPinColor";
            this.lblPinColor.Size = new System.Drawing.Size(48, 16);
            this.lblPinColor.TabIndex = 11;
            this.lblPinColor.Text = "Pin color:";
            // pePinSize
            this.pePinSize.AllowNegative = false;
            this.pePinSize.AllowZero = false;
            this.pePinSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pePinSize.ForeColor = System.Drawing.Color.Black;
            this.pePinSize.Location = new System.Drawing.Point(3, 282);
            this.langRes1.SetLRSable(this.pePinSize, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.pePinSize.MultiLine = false;
            this.pePinSize.Name = "pePinSize";
            this.pePinSize.ReadOnly = false;
            this.pePinSize.Size = new System.Drawing.Size(172, 20);
            this.pePinSize.TabIndex = 18;
            this.pePinSize.Tag = "@nolrs";
            this.pePinSize.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
            this.pePinSize.Leave += new System.EventHandler(this.pePinSize_Leave);
            // lblPinSize
            this.lblPinSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinSize.AutoSize = true;
            this.lblPinSize.BackColor = System.Drawing.Color.Transparent;
            this.lblPinSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPinSize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPinSize.Location = new System.Drawing.Point(3, 262);
            this.langRes1.SetLRSable(this.lblPinSize, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblPinSize.Name = "lblPinSize";
            this.lblPinSize.Size = new System.Drawing.Size(71, 16);
            this.lblPinSize.TabIndex = 13;
            this.lblPinSize.Text = "Superpin size:";
            // chFlat
            this.chFlat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chFlat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chFlat.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.chFlat, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chFlat.Name = "chFlat";
            this.chFlat.Size = new System.Drawing.Size(170, 25);
            this.chFlat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chFlat.TabIndex = 11;
            this.chFlat.Text = "Flat connector";
            this.chFlat.CheckedChanged += new System.EventHandler(this.chFlat_CheckedChanged);
            // rbNone
            this.rbNone.AutoSize = true;
            this.rbNone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbNone.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbNone.Location = new System.Drawing.Point(3, 53);
            this.langRes1.SetLRSable(this.rbNone, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(48, 16);
            this.rbNone.TabIndex = 12;
            this.rbNone.Text = "None";
            this.rbNone.CheckedChanged += new System.EventHandler(this.rbBox_CheckedChanged);
            // langRes1
            this.langRes1.ControlClass = "RPConnectorDef";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // lblPinCount
            this.lblPinCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinCount.AutoSize = true;
            this.lblPinCount.BackColor = System.Drawing.Color.Transparent;
            this.lblPinCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPinCount.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPinCount.Location = new System.Drawing.Point(3, 215);
            this.langRes1.SetLRSable(this.lblPinCount, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblPinCount.Name = "lblPinCount";
            this.lblPinCount.Size = new System.Drawing.Size(52, 16);
            this.lblPinCount.TabIndex = 17;
            this.lblPinCount.Text = "Pin count:";
            // iiPinCount
            this.iiPinCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.iiPinCount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPinCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPinCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPinCount.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.iiPinCount.Location = new System.Drawing.Point(3, 235);
            this.langRes1.SetLRSable(this.iiPinCount, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.iiPinCount.MaxValue = 100;
            this.iiPinCount.MinValue = 0;
            this.iiPinCount.Name = "iiPinCount";
            this.iiPinCount.ShowUpDown = true;
            this.iiPinCount.Size = new System.Drawing.Size(172, 21);
            this.iiPinCount.TabIndex = 17;
            this.iiPinCount.Value = 100;
            this.iiPinCount.Leave += new System.EventHandler(this.iiPinCount_Leave);
            // chShowBeforePlacing
            this.chShowBeforePlacing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chShowBeforePlacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chShowBeforePlacing.Location = new System.Drawing.Point(0, 403);
            this.langRes1.SetLRSable(this.chShowBeforePlacing, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chShowBeforePlacing.Name = "chShowBeforePlacing";
            this.chShowBeforePlacing.Size = new System.Drawing.Size(178, 25);
            this.chShowBeforePlacing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chShowBeforePlacing.TabIndex = 21;
            this.chShowBeforePlacing.Text = "Show before placing";
            // lblPinNamePrefix
            this.lblPinNamePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinNamePrefix.AutoSize = true;
            this.lblPinNamePrefix.BackColor = System.Drawing.Color.Transparent;
            this.lblPinNamePrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPinNamePrefix.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPinNamePrefix.Location = new System.Drawing.Point(3, 356);
            this.langRes1.SetLRSable(this.lblPinNamePrefix, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblPinNamePrefix.Name = "lblPinNamePrefix";
            this.lblPinNamePrefix.Size = new System.Drawing.Size(77, 16);
            this.lblPinNamePrefix.TabIndex = 24;
            this.lblPinNamePrefix.Text = "PinNamePrefix:";
            // txtPinNamePrefix
            this.txtPinNamePrefix.Border.Class = "TextBoxBorder";
            this.txtPinNamePrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtPinNamePrefix.Location = new System.Drawing.Point(3, 376);
            this.langRes1.SetLRSable(this.txtPinNamePrefix, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.txtPinNamePrefix.Name = "txtPinNamePrefix";
            this.txtPinNamePrefix.Size = new System.Drawing.Size(170, 21);
            this.txtPinNamePrefix.TabIndex = 25;
            this.txtPinNamePrefix.Tag = "@nolrs";
            // RPConnectorDef
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtPinNamePrefix);
            this.Controls.Add(this.lblPinNamePrefix);
            this.Controls.Add(this.chShowBeforePlacing);
            this.Controls.Add(this.iiPinCount);
            this.Controls.Add(this.lblPinCount);
            this.Controls.Add(this.rbNone);
            this.Controls.Add(this.chFlat);
            this.Controls.Add(this.pePinSize);
            this.Controls.Add(this.lblPinSize);
            this.Controls.Add(this.cpiPinColor);
            this.Controls.Add(this.lblPinColor);
            this.Controls.Add(this.peShapeSize);
            this.Controls.Add(this.lblShapeSize);
            this.Controls.Add(this.lblShapeType);
            this.Controls.Add(this.rbCylinder);
            this.Controls.Add(this.rbBox);
            this.Controls.Add(this.cpiShapeColor);
            this.Controls.Add(this.lblShapeColor);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "RPConnectorDef";
            this.Size = new System.Drawing.Size(178, 438);
            this.Leave += new System.EventHandler(this.RPConnectorDef_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPinCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
