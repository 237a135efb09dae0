/*
 * Edits a cable definition in a property bar. SetValue loads a definition into the editor
 * controls. The editors raise ValueChanged when they lose focus or when a color changes.
 * PrepareValueForSetToObj then builds the value to write back. If any compared field differs from
 * the loaded definition, it returns a new definition with a fresh ID; otherwise it returns the
 * loaded instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives.Editors.ColorPicker;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives.Editors.PropertyEditors;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.Settings
{
    public class RPCableDef : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// Definition last passed to SetValue and the baseline for change detection; null until
        /// SetValue runs.
        /// </summary>
        private RPCableDefinition _cableDef;
        /// <summary>
        /// True only while SetValue fills the controls, so handlers fired by those assignments
        /// raise no ValueChanged.
        /// </summary>
        private bool init;
        public RPCableDef()
        {
            InitializeComponent();
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            var ret = new RPCableDefinition();

            // Before any SetValue there is no baseline, so nothing is returned.
            if (_cableDef is null)
                return null;

            ret.ShowBeforePlace = chShowBeforePlacing.Checked;
            // ShowBeforePlace is written onto the loaded definition too and is left out of the
            // comparison below, so toggling only the checkbox returns the loaded instance carrying
            // the new flag.
            _cableDef.ShowBeforePlace = chShowBeforePlacing.Checked;
            ret.CableColor = cpiCableColor.Color;
            ret.CableDiameter.Parse(peCableDiameter.GetValueFromControl());
            ret.WireColor = cpiWireColor.Color;
            ret.WireCoreSize.Parse(peWireCoreSize.GetValueFromControl());
            // The integer from the count control (1 to 100) is stored as a unitless double
            // property.
            ret.WireCount = new Property(
                new PropDef(UNIT_CLASS.NONE,
                    string.Empty,
                    PROP_TYPE.DOUBLE),
                new ValueHolder(iiWireCount.Value));
            ret.WireOuterDiameter.Parse(peOuterDiameter.GetValueFromControl());
            ret.WireNamePrefix = txtWireNamePrefix.Text;

            // Numeric fields are compared with EqualsWithEps so tiny parsing differences do not
            // count as a change; colors and prefix must match exactly.
            if (ret.CableColor != _cableDef.CableColor
                || !ret.CableDiameter.ValueHolder.NumVal.EqualsWithEps(_cableDef.CableDiameter
                    .ValueHolder.NumVal)
                || ret.WireColor != _cableDef.WireColor
                || !ret.WireCoreSize.ValueHolder.NumVal.EqualsWithEps(_cableDef.WireCoreSize
                    .ValueHolder.NumVal)
                || !ret.WireCount.ValueHolder.NumVal.EqualsWithEps(_cableDef.WireCount.ValueHolder
                    .NumVal)
                || !ret.WireOuterDiameter.ValueHolder.NumVal.EqualsWithEps(_cableDef
                    .WireOuterDiameter.ValueHolder.NumVal)
                || ret.WireNamePrefix != _cableDef.WireNamePrefix)
            {
                // The new ID pairs a freshly generated GUID with the VERSION property's number
                // cast to int; ValueString is called before NumVal is read.
                var def = new Property(
                    PropDefArray.Instance.GetProperty(FLEX_PROPERTY.VERSION));
                def.ValueString();
                ret.ID = new GUIDVer(GuidUtils.GenerateGUID(), (int)def.ValueHolder.NumVal);
                return ret;
            }

            return _cableDef;
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            init = true;
            // Only vals[0] is used and it must be an RPCableDefinition, otherwise the next line
            // dereferences null; senders is ignored.
            _cableDef = vals[0] as RPCableDefinition;
            cpiCableColor.Color = _cableDef.CableColor;
            // The editors get clones, so _cableDef stays the unedited baseline for
            // PrepareValueForSetToObj.
            peCableDiameter.Property = _cableDef.CableDiameter.Clone();
            cpiWireColor.Color = _cableDef.WireColor;
            peWireCoreSize.Property = _cableDef.WireCoreSize.Clone();
            // Convert.ToInt32 rounds a fractional count to the nearest even integer, e.g. 2.5
            // becomes 2.
            iiWireCount.Value = Convert.ToInt32(_cableDef.WireCount.ValueHolder.NumVal);
            peOuterDiameter.Property = _cableDef.WireOuterDiameter.Clone();
            chShowBeforePlacing.Checked = _cableDef.ShowBeforePlace;
            txtWireNamePrefix.Text = _cableDef.WireNamePrefix;
            init = false;
        }

        /// <summary>
        /// The control always reports itself editable and ignores assignments.
        /// </summary>
        public bool ReadOnly
        {
            get => false;
            set { }
        }

        private void RPConnectorDef_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void OnValueChanged()
        {
            // Nothing is raised during SetValue or when no handler is attached.
            if (ValueChanged != null && !init)
                ValueChanged(this, new EventArgs());
        }

        private void peSize_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void cpiBackgroundColor_SelectedColorChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void iiWireCount_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void peWireCoreSize_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void peOuterDiameter_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void cpiWireColor_SelectedColorChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            _cableDef = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Editors raise ValueChanged through their Leave handlers and the color pickers through
        /// SelectedColorChanged; the checkbox and prefix box have no handler and are reported only
        /// by the whole control's Leave.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblCableDiameter = new LabelStd();
            peCableDiameter = new PropEdit();
            cpiCableColor = new ComboBoxColorPicker();
            lblCableColor = new LabelStd();
            iiWireCount = new NudStd();
            lblWireCnt = new LabelStd();
            peWireCoreSize = new PropEdit();
            lblWireCoreSize = new LabelStd();
            peOuterDiameter = new PropEdit();
            lblWireOuterDiameter = new LabelStd();
            cpiWireColor = new ComboBoxColorPicker();
            lblWireColor = new LabelStd();
            langRes1 = new LangRes(components);
            chShowBeforePlacing = new CheckBoxX();
            lblWireNamePrefix = new LabelStd();
            txtWireNamePrefix = new TextBoxStd();
            ((ISupportInitialize)iiWireCount).BeginInit();
            ((ISupportInitialize)langRes1).BeginInit();
            SuspendLayout();
            // lblCableDiameter
            lblCableDiameter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblCableDiameter.AutoSize = true;
            lblCableDiameter.BackColor = System.Drawing.Color.Transparent;
            lblCableDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCableDiameter.ForeColor = System.Drawing.SystemColors.WindowText;
            lblCableDiameter.Location = new System.Drawing.Point(3, 6);
            langRes1.SetLRSable(lblCableDiameter, LRSOption.Ignore);
            lblCableDiameter.Name = "lblCableDiameter";
            lblCableDiameter.Size = new System.Drawing.Size(26, 16);
            lblCableDiameter.TabIndex = 9;
            lblCableDiameter.Text = "Size:";
            // peCableDiameter
            peCableDiameter.AllowNegative = false;
            peCableDiameter.AllowZero = false;
            peCableDiameter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            peCableDiameter.ForeColor = System.Drawing.Color.Black;
            peCableDiameter.Location = new System.Drawing.Point(3, 26);
            langRes1.SetLRSable(peCableDiameter, LRSOption.Translate);
            peCableDiameter.MultiLine = false;
            peCableDiameter.Name = "peCableDiameter";
            peCableDiameter.ReadOnly = false;
            peCableDiameter.Size = new System.Drawing.Size(189, 20);
            peCableDiameter.TabIndex = 11;
            peCableDiameter.Tag = "@nolrs";
            peCableDiameter.Type = UNIT_CLASS.LENGTH;
            peCableDiameter.Leave += peSize_Leave;
            // cpiCableColor
            cpiCableColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cpiCableColor.DrawMode = DrawMode.OwnerDrawFixed;
            cpiCableColor.DropDownHeight = 1;
            cpiCableColor.DropDownStyle = ComboBoxStyle.DropDownList;
            cpiCableColor.DropDownWidth = 1;
            cpiCableColor.FormattingEnabled = true;
            cpiCableColor.IntegralHeight = false;
            cpiCableColor.Items.AddRange(new object[] { "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color" });
            cpiCableColor.Location = new System.Drawing.Point(3, 72);
            langRes1.SetLRSable(cpiCableColor, LRSOption.Translate);
            cpiCableColor.Name = "cpiCableColor";
            cpiCableColor.ShowAlpha = true;
            cpiCableColor.Size = new System.Drawing.Size(189, 21);
            cpiCableColor.TabIndex = 12;
            cpiCableColor.SelectedColorChanged += cpiBackgroundColor_SelectedColorChanged;
            // lblCableColor
            lblCableColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblCableColor.AutoSize = true;
            lblCableColor.BackColor = System.Drawing.Color.Transparent;
            lblCableColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCableColor.ForeColor = System.Drawing.SystemColors.WindowText;
            lblCableColor.Location = new System.Drawing.Point(3, 52);
            langRes1.SetLRSable(lblCableColor, LRSOption.Ignore);
            lblCableColor.Name = "lblCableColor";
            lblCableColor.Size = new System.Drawing.Size(58, 16);
            lblCableColor.TabIndex = 11;
            lblCableColor.Text = "CableColor:";
            // iiWireCount
            iiWireCount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            iiWireCount.BackgroundStyle.Class = "DateTimeInputBackground";
            iiWireCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiWireCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            iiWireCount.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            iiWireCount.Location = new System.Drawing.Point(3, 120);
            langRes1.SetLRSable(iiWireCount, LRSOption.Translate);
            iiWireCount.MaxValue = 100;
            iiWireCount.MinValue = 1;
            iiWireCount.Name = "iiWireCount";
            iiWireCount.ShowUpDown = true;
            iiWireCount.Size = new System.Drawing.Size(189, 21);
            iiWireCount.TabIndex = 13;
            iiWireCount.Value = 1;
            iiWireCount.Leave += iiWireCount_Leave;
            // lblWireCnt
            lblWireCnt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblWireCnt.AutoSize = true;
            lblWireCnt.BackColor = System.Drawing.Color.Transparent;
            lblWireCnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWireCnt.ForeColor = System.Drawing.SystemColors.WindowText;
            lblWireCnt.Location = new System.Drawing.Point(3, 100);
            langRes1.SetLRSable(lblWireCnt, LRSOption.Ignore);
            lblWireCnt.Name = "lblWireCnt";
            lblWireCnt.Size = new System.Drawing.Size(57, 16);
            lblWireCnt.TabIndex = 14;
            lblWireCnt.Text = "WireCount:";
            // peWireCoreSize
            peWireCoreSize.AllowNegative = false;
            peWireCoreSize.AllowZero = false;
            peWireCoreSize.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            peWireCoreSize.ForeColor = System.Drawing.Color.Black;
            peWireCoreSize.Location = new System.Drawing.Point(3, 166);
            langRes1.SetLRSable(peWireCoreSize, LRSOption.Translate);
            peWireCoreSize.MultiLine = false;
            peWireCoreSize.Name = "peWireCoreSize";
            peWireCoreSize.ReadOnly = false;
            peWireCoreSize.Size = new System.Drawing.Size(189, 20);
            peWireCoreSize.TabIndex = 14;
            peWireCoreSize.Tag = "@nolrs";
            peWireCoreSize.Type = UNIT_CLASS.LENGTH;
            peWireCoreSize.Leave += peWireCoreSize_Leave;
            // lblWireCoreSize
            lblWireCoreSize.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblWireCoreSize.AutoSize = true;
            lblWireCoreSize.BackColor = System.Drawing.Color.Transparent;
            lblWireCoreSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWireCoreSize.ForeColor = System.Drawing.SystemColors.WindowText;
            lblWireCoreSize.Location = new System.Drawing.Point(3, 146);
            langRes1.SetLRSable(lblWireCoreSize, LRSOption.Ignore);
            lblWireCoreSize.Name = "lblWireCoreSize";
            lblWireCoreSize.Size = new System.Drawing.Size(70, 16);
            lblWireCoreSize.TabIndex = 15;
            lblWireCoreSize.Text = "WireCoreSize:";
            // peOuterDiameter
            peOuterDiameter.AllowNegative = false;
            peOuterDiameter.AllowZero = false;
            peOuterDiameter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            peOuterDiameter.ForeColor = System.Drawing.Color.Black;
            peOuterDiameter.Location = new System.Drawing.Point(3, 213);
            langRes1.SetLRSable(peOuterDiameter, LRSOption.Translate);
            peOuterDiameter.MultiLine = false;
            peOuterDiameter.Name = "peOuterDiameter";
            peOuterDiameter.ReadOnly = false;
            peOuterDiameter.Size = new System.Drawing.Size(189, 20);
            peOuterDiameter.TabIndex = 15;
            peOuterDiameter.Tag = "@nolrs";
            peOuterDiameter.Type = UNIT_CLASS.LENGTH;
            peOuterDiameter.Leave += peOuterDiameter_Leave;
            // lblWireOuterDiameter
            lblWireOuterDiameter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblWireOuterDiameter.AutoSize = true;
            lblWireOuterDiameter.BackColor = System.Drawing.Color.Transparent;
            lblWireOuterDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWireOuterDiameter.ForeColor = System.Drawing.SystemColors.WindowText;
            lblWireOuterDiameter.Location = new System.Drawing.Point(3, 193);
            langRes1.SetLRSable(lblWireOuterDiameter, LRSOption.Ignore);
            lblWireOuterDiameter.Name = "lblWireOuterDiameter";
            lblWireOuterDiameter.Size = new System.Drawing.Size(100, 16);
            lblWireOuterDiameter.TabIndex = 17;
            lblWireOuterDiameter.Text = "WireOuterDiameter:";
            // cpiWireColor
            cpiWireColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cpiWireColor.DrawMode = DrawMode.OwnerDrawFixed;
            cpiWireColor.DropDownHeight = 1;
            cpiWireColor.DropDownStyle = ComboBoxStyle.DropDownList;
            cpiWireColor.DropDownWidth = 1;
            cpiWireColor.FormattingEnabled = true;
            cpiWireColor.IntegralHeight = false;
            cpiWireColor.Items.AddRange(new object[] { "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color" });
            cpiWireColor.Location = new System.Drawing.Point(3, 260);
            langRes1.SetLRSable(cpiWireColor, LRSOption.Translate);
            cpiWireColor.Name = "cpiWireColor";
            cpiWireColor.ShowAlpha = true;
            cpiWireColor.Size = new System.Drawing.Size(189, 21);
            cpiWireColor.TabIndex = 16;
            cpiWireColor.SelectedColorChanged += cpiWireColor_SelectedColorChanged;
            // lblWireColor
            lblWireColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblWireColor.AutoSize = true;
            lblWireColor.BackColor = System.Drawing.Color.Transparent;
            lblWireColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWireColor.ForeColor = System.Drawing.SystemColors.WindowText;
            lblWireColor.Location = new System.Drawing.Point(3, 240);
            langRes1.SetLRSable(lblWireColor, LRSOption.Ignore);
            lblWireColor.Name = "lblWireColor";
            lblWireColor.Size = new System.Drawing.Size(54, 16);
            lblWireColor.TabIndex = 19;
            lblWireColor.Text = "WireColor:";
            // langRes1
            langRes1.ControlClass = "RPCableDef";
            langRes1.Namespace = "Controls";
            langRes1.Parent = this;
            // chShowBeforePlacing
            chShowBeforePlacing.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chShowBeforePlacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chShowBeforePlacing.Location = new System.Drawing.Point(3, 335);
            langRes1.SetLRSable(chShowBeforePlacing, LRSOption.Ignore);
            chShowBeforePlacing.Name = "chShowBeforePlacing";
            chShowBeforePlacing.Size = new System.Drawing.Size(189, 25);
            chShowBeforePlacing.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            chShowBeforePlacing.TabIndex = 20;
            chShowBeforePlacing.Text = "Show before placing";
            // lblWireNamePrefix
            lblWireNamePrefix.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblWireNamePrefix.AutoSize = true;
            lblWireNamePrefix.BackColor = System.Drawing.Color.Transparent;
            lblWireNamePrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWireNamePrefix.ForeColor = System.Drawing.SystemColors.WindowText;
            lblWireNamePrefix.Location = new System.Drawing.Point(3, 288);
            langRes1.SetLRSable(lblWireNamePrefix, LRSOption.Ignore);
            lblWireNamePrefix.Name = "lblWireNamePrefix";
            lblWireNamePrefix.Size = new System.Drawing.Size(84, 16);
            lblWireNamePrefix.TabIndex = 22;
            lblWireNamePrefix.Text = "WireNamePrefix:";
            // txtWireNamePrefix
            txtWireNamePrefix.Border.Class = "TextBoxBorder";
            txtWireNamePrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtWireNamePrefix.Location = new System.Drawing.Point(3, 308);
            langRes1.SetLRSable(txtWireNamePrefix, LRSOption.Translate);
            txtWireNamePrefix.Name = "txtWireNamePrefix";
            txtWireNamePrefix.Size = new System.Drawing.Size(189, 21);
            txtWireNamePrefix.TabIndex = 28;
            txtWireNamePrefix.Tag = "@nolrs";
            // RPCableDef
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(txtWireNamePrefix);
            Controls.Add(lblWireNamePrefix);
            Controls.Add(chShowBeforePlacing);
            Controls.Add(cpiWireColor);
            Controls.Add(lblWireColor);
            Controls.Add(peOuterDiameter);
            Controls.Add(lblWireOuterDiameter);
            Controls.Add(peWireCoreSize);
            Controls.Add(lblWireCoreSize);
            Controls.Add(lblWireCnt);
            Controls.Add(iiWireCount);
            Controls.Add(cpiCableColor);
            Controls.Add(lblCableColor);
            Controls.Add(peCableDiameter);
            Controls.Add(lblCableDiameter);
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            langRes1.SetLRSable(this, LRSOption.Ignore);
            Name = "RPCableDef";
            Size = new System.Drawing.Size(195, 371);
            Leave += RPConnectorDef_Leave;
            ((ISupportInitialize)iiWireCount).EndInit();
            ((ISupportInitialize)langRes1).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        protected LabelStd lblCableDiameter;
        private PropEdit peCableDiameter;
        private ComboBoxColorPicker cpiCableColor;
        protected LabelStd lblCableColor;
        private NudStd iiWireCount;
        protected LabelStd lblWireCnt;
        private PropEdit peWireCoreSize;
        protected LabelStd lblWireCoreSize;
        private PropEdit peOuterDiameter;
        protected LabelStd lblWireOuterDiameter;
        private ComboBoxColorPicker cpiWireColor;
        protected LabelStd lblWireColor;
        private LangRes langRes1;
        private CheckBoxX chShowBeforePlacing;
        private IContainer components;
        protected LabelStd lblWireNamePrefix;
        private TextBoxStd txtWireNamePrefix;
    }
}
