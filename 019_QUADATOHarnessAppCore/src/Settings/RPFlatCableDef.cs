/*
 * A WinForms property-bar editor for a flat cable definition. SetValue loads an
 * RPFlatCableDefinition into the color, width, height, wire count, name prefix and
 * show-before-placing controls. Leaving the control or an editor, or picking a color, raises
 * ValueChanged, except while loading. PrepareValueForSetToObj then builds a definition from the
 * controls and returns it with a new ID only if a compared field differs; otherwise it returns the
 * loaded object.
 */
using DevComponents.Editors;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives.Editors.ColorPicker;
using QUADATO.Harness.Primitives.Editors.PropertyEditors;
using QUADATO.Harness.Primitives.StdControls;
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.Settings
{
    public class RPFlatCableDef : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// Definition passed to SetValue. It is the baseline for the change check and is returned
        /// unchanged when nothing compared differs.
        /// </summary>
        private RPFlatCableDefinition _cableDef;
        /// <summary>
        /// True while SetValue fills the controls, so the change events they fire during loading
        /// raise no ValueChanged.
        /// </summary>
        private bool init;

        public RPFlatCableDef()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns null until SetValue has stored a definition. For example, if width 10 and 10
        /// match within epsilon but the prefix goes from "W" to "X", a new object with a fresh ID
        /// comes back.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            RPFlatCableDefinition cableDef = new RPFlatCableDefinition();
            if (_cableDef == null)
            { return null; }

            cableDef.ShowBeforePlace = chShowBeforePlacing.Checked;
            // ShowBeforePlace is also written onto the loaded object because it is not in the
            // comparison below. Toggling only the checkbox returns _cableDef carrying the new
            // flag.
            _cableDef.ShowBeforePlace = chShowBeforePlacing.Checked;

            cableDef.Color = cpiCableColor.Color;
            cableDef.SizeHeigth.Parse(peSizeH.GetValueFromControl());
            cableDef.SizeWidth.Parse(peSizeW.GetValueFromControl());
            cableDef.WireCount = new Property(new PropDef(UNIT_CLASS.MASS, string.Empty, PROP_TYPE.INT), new ValueHolder(iiWireCount.Value));
            cableDef.WireNamePrefix = txtWireNamePrefix.Text;
           

            // Sizes and wire count are compared with an epsilon tolerance; color and prefix are
            // compared exactly.
            if (cableDef.Color != _cableDef.Color ||
                 !RealExtension.EqualsWithEps(cableDef.SizeWidth.ValueHolder.NumVal, _cableDef.SizeWidth.ValueHolder.NumVal) ||
                  !RealExtension.EqualsWithEps(cableDef.SizeHeigth.ValueHolder.NumVal, _cableDef.SizeHeigth.ValueHolder.NumVal) ||
                  !RealExtension.EqualsWithEps(cableDef.WireCount.ValueHolder.NumVal, _cableDef.WireCount.ValueHolder.NumVal) ||
                  cableDef.WireNamePrefix != _cableDef.WireNamePrefix )
            {
                var type = PropDefArray.Instance.GetProperty(FLEX_PROPERTY.VERSION);
                Property prpType = new Property(type);
                prpType.ValueString();

                // The new ID pairs a generated GUID with the numeric value of the VERSION
                // property.
                cableDef.ID = new GUIDVer(GuidUtils.GenerateGUID(), (int)prpType.ValueHolder.NumVal);

                return cableDef;
            }
            else
            {
                return _cableDef;
            }
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// Only vals[0] is read, and it must be an RPFlatCableDefinition, since its members are
        /// dereferenced right away.
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
        {
            init = true;           
            _cableDef = vals[0] as RPFlatCableDefinition;
            cpiCableColor.Color = _cableDef.Color;
            // Sizes go to the editors as clones, keeping them distinct from the properties in
            // _cableDef that PrepareValueForSetToObj compares against.
            peSizeW.Property = _cableDef.SizeWidth.Clone();
            peSizeH.Property = _cableDef.SizeHeigth.Clone();
            iiWireCount.Value = Convert.ToInt32(_cableDef.WireCount.ValueHolder.NumVal);
            chShowBeforePlacing.Checked = _cableDef.ShowBeforePlace;
            txtWireNamePrefix.Text = _cableDef.WireNamePrefix;
            init = false;
        }

        /// <summary>
        /// Always reports false; assignments are ignored.
        /// </summary>
        public bool ReadOnly
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Wired to this control's own Leave event.
        /// </summary>
        private void RPConnectorDef_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null && !init)
            {
                ValueChanged(this, new System.EventArgs());
            }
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

        /// <summary>
        /// Wired to peSizeW.Leave.
        /// </summary>
        private void peWireCoreSize_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        /// <summary>
        /// Wired to peSizeH.Leave.
        /// </summary>
        private void peOuterDiameter_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void cpiWireColor_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        /// <summary>
        /// Drops the reference to the loaded definition after disposing the designer components.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            _cableDef = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Wire count is limited to 1..100, and both size editors reject zero and negative lengths.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            cpiCableColor = new ComboBoxColorPicker();
            lblCableColor = new LabelStd();
            iiWireCount = new NudStd();
            lblWireCount = new LabelStd();
            peSizeW = new PropEdit();
            lblSizeW = new LabelStd();
            peSizeH = new PropEdit();
            lblSizeH = new LabelStd();
            langRes1 = new LangRes(components);
            chShowBeforePlacing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            txtWireNamePrefix = new TextBoxStd();
            lblPinNamePrefix = new LabelStd();
            ((System.ComponentModel.ISupportInitialize)iiWireCount).BeginInit();
            ((System.ComponentModel.ISupportInitialize)langRes1).BeginInit();
            SuspendLayout();
            // cpiCableColor
            cpiCableColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cpiCableColor.DrawMode = DrawMode.OwnerDrawFixed;
            cpiCableColor.DropDownHeight = 1;
            cpiCableColor.DropDownStyle = ComboBoxStyle.DropDownList;
            cpiCableColor.DropDownWidth = 1;
            cpiCableColor.FormattingEnabled = true;
            cpiCableColor.IntegralHeight = false;
            cpiCableColor.Items.AddRange(new object[] { "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color", "Color" });
            langRes1.SetLRSable(cpiCableColor, LRSOption.Translate);
            cpiCableColor.Location = new System.Drawing.Point(3, 127);
            cpiCableColor.Name = "cpiCableColor";
            cpiCableColor.ShowAlpha = true;
            cpiCableColor.Size = new System.Drawing.Size(179, 21);
            cpiCableColor.TabIndex = 13;
            cpiCableColor.SelectedColorChanged += new System.EventHandler(cpiBackgroundColor_SelectedColorChanged);
            // lblCableColor
            lblCableColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblCableColor.AutoSize = true;
            lblCableColor.BackColor = System.Drawing.Color.Transparent;
            lblCableColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCableColor.ForeColor = System.Drawing.SystemColors.WindowText;
            lblCableColor.Location = new System.Drawing.Point(3, 107);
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
            iiWireCount.InputHorizontalAlignment = eHorizontalAlignment.Left;
            langRes1.SetLRSable(iiWireCount, LRSOption.Translate);
            iiWireCount.Location = new System.Drawing.Point(3, 176);
            iiWireCount.MaxValue = 100;
            iiWireCount.MinValue = 1;
            iiWireCount.Name = "iiWireCount";
            iiWireCount.ShowUpDown = true;
            iiWireCount.Size = new System.Drawing.Size(179, 21);
            iiWireCount.TabIndex = 14;
            iiWireCount.Value = 1;
            iiWireCount.Leave += new System.EventHandler(iiWireCount_Leave);
            // lblWireCount
            lblWireCount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblWireCount.AutoSize = true;
            lblWireCount.BackColor = System.Drawing.Color.Transparent;
            lblWireCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWireCount.ForeColor = System.Drawing.SystemColors.WindowText;
            lblWireCount.Location = new System.Drawing.Point(3, 156);
            langRes1.SetLRSable(lblWireCount, LRSOption.Ignore);
            lblWireCount.Name = "lblWireCount";
            lblWireCount.Size = new System.Drawing.Size(57, 16);
            lblWireCount.TabIndex = 14;
            lblWireCount.Text = "WireCount:";
            // peSizeW
            peSizeW.AllowNegative = false;
            peSizeW.AllowZero = false;
            peSizeW.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            peSizeW.ForeColor = System.Drawing.Color.Black;
            langRes1.SetLRSable(peSizeW, LRSOption.Translate);
            peSizeW.Location = new System.Drawing.Point(3, 26);
            peSizeW.MultiLine = false;
            peSizeW.Name = "peSizeW";
            peSizeW.ReadOnly = false;
            peSizeW.Size = new System.Drawing.Size(179, 20);
            peSizeW.TabIndex = 11;
            peSizeW.Tag = "@nolrs";
            peSizeW.Type = UNIT_CLASS.LENGTH;
            peSizeW.Leave += new System.EventHandler(peWireCoreSize_Leave);
            // lblSizeW
            lblSizeW.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblSizeW.AutoSize = true;
            lblSizeW.BackColor = System.Drawing.Color.Transparent;
            lblSizeW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSizeW.ForeColor = System.Drawing.SystemColors.WindowText;
            lblSizeW.Location = new System.Drawing.Point(3, 6);
            langRes1.SetLRSable(lblSizeW, LRSOption.Ignore);
            lblSizeW.Name = "lblSizeW";
            lblSizeW.Size = new System.Drawing.Size(36, 16);
            lblSizeW.TabIndex = 15;
            lblSizeW.Text = "SizeW:";
            // peSizeH
            peSizeH.AllowNegative = false;
            peSizeH.AllowZero = false;
            peSizeH.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            peSizeH.ForeColor = System.Drawing.Color.Black;
            langRes1.SetLRSable(peSizeH, LRSOption.Translate);
            peSizeH.Location = new System.Drawing.Point(3, 72);
            peSizeH.MultiLine = false;
            peSizeH.Name = "peSizeH";
            peSizeH.ReadOnly = false;
            peSizeH.Size = new System.Drawing.Size(179, 20);
            peSizeH.TabIndex = 12;
            peSizeH.Tag = "@nolrs";
            peSizeH.Type = UNIT_CLASS.LENGTH;
            peSizeH.Leave += new System.EventHandler(peOuterDiameter_Leave);
            // lblSizeH
            lblSizeH.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblSizeH.AutoSize = true;
            lblSizeH.BackColor = System.Drawing.Color.Transparent;
            lblSizeH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSizeH.ForeColor = System.Drawing.SystemColors.WindowText;
            lblSizeH.Location = new System.Drawing.Point(3, 52);
            langRes1.SetLRSable(lblSizeH, LRSOption.Ignore);
            lblSizeH.Name = "lblSizeH";
            lblSizeH.Size = new System.Drawing.Size(33, 16);
            lblSizeH.TabIndex = 17;
            lblSizeH.Text = "SizeH:";
            // langRes1
            langRes1.ControlClass = "RPFlatCableDef";
            langRes1.Namespace = "Controls";
            langRes1.Parent = this;
            // chShowBeforePlacing
            chShowBeforePlacing.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chShowBeforePlacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            langRes1.SetLRSable(chShowBeforePlacing, LRSOption.Ignore);
            chShowBeforePlacing.Location = new System.Drawing.Point(3, 252);
            chShowBeforePlacing.Name = "chShowBeforePlacing";
            chShowBeforePlacing.Size = new System.Drawing.Size(179, 25);
            chShowBeforePlacing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chShowBeforePlacing.TabIndex = 21;
            chShowBeforePlacing.Text = "Show before placing";
            // txtWireNamePrefix
            txtWireNamePrefix.Border.Class = "TextBoxBorder";
            txtWireNamePrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            langRes1.SetLRSable(txtWireNamePrefix, LRSOption.Translate);
            txtWireNamePrefix.Location = new System.Drawing.Point(3, 224);
            txtWireNamePrefix.Name = "txtWireNamePrefix";
            txtWireNamePrefix.Size = new System.Drawing.Size(177, 21);
            txtWireNamePrefix.TabIndex = 27;
            txtWireNamePrefix.Tag = "@nolrs";
            // lblPinNamePrefix
            lblPinNamePrefix.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblPinNamePrefix.AutoSize = true;
            lblPinNamePrefix.BackColor = System.Drawing.Color.Transparent;
            lblPinNamePrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblPinNamePrefix.ForeColor = System.Drawing.SystemColors.WindowText;
            lblPinNamePrefix.Location = new System.Drawing.Point(3, 204);
            langRes1.SetLRSable(lblPinNamePrefix, LRSOption.Ignore);
            lblPinNamePrefix.Name = "lblPinNamePrefix";
            lblPinNamePrefix.Size = new System.Drawing.Size(84, 16);
            lblPinNamePrefix.TabIndex = 26;
            lblPinNamePrefix.Text = "WireNamePrefix:";
            // RPFlatCableDef
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(txtWireNamePrefix);
            Controls.Add(lblPinNamePrefix);
            Controls.Add(chShowBeforePlacing);
            Controls.Add(peSizeH);
            Controls.Add(lblSizeH);
            Controls.Add(peSizeW);
            Controls.Add(lblSizeW);
            Controls.Add(lblWireCount);
            Controls.Add(iiWireCount);
            Controls.Add(cpiCableColor);
            Controls.Add(lblCableColor);
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            langRes1.SetLRSable(this, LRSOption.Ignore);
            Name = "RPFlatCableDef";
            Size = new System.Drawing.Size(185, 283);
            Leave += new System.EventHandler(RPConnectorDef_Leave);
            ((System.ComponentModel.ISupportInitialize)iiWireCount).EndInit();
            ((System.ComponentModel.ISupportInitialize)langRes1).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        private NudStd iiWireCount;
        protected LabelStd lblSizeW;
        protected LabelStd lblCableColor;
        protected LabelStd lblWireCount;
        protected LabelStd lblSizeH;
        protected LabelStd lblPinNamePrefix;
        private System.ComponentModel.IContainer components;
        private PropEdit peSizeW;
        private PropEdit peSizeH;
        private ComboBoxColorPicker cpiCableColor;
        private LangRes langRes1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chShowBeforePlacing;
        private TextBoxStd txtWireNamePrefix;
    }
}
