/*
 * Provides a property-bar editor for a special component definition, with a color picker, a size
 * editor, a pin count spinner, a pin name prefix box and a show-before-placing checkbox. SetValue
 * loads a definition into these controls. PrepareValueForSetToObj then builds a new definition
 * from the control values. If the color, size, pin count or prefix differ from the loaded
 * definition, the new one gets a fresh ID and is returned; otherwise the loaded object comes back.
 * SetValue must run first, and without a loaded definition the result is null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives.Editors.ColorPicker;
using QUADATO.Harness.Primitives.Editors.PropertyEditors;
using QUADATO.Harness.Primitives.StdControls;


namespace QUADATO.Harness.AppCore.Settings
{
    public class RPSpecialComponentDef : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// Set while SetValue fills the controls, so that OnValueChanged stays silent during
        /// loading.
        /// </summary>
        private bool init;

        private RPSpecialComponentDefinition _specCompDef;
        public RPSpecialComponentDef()
        {
            InitializeComponent();
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            // With no definition loaded, the null-conditional yields null and the method returns
            // null.
            RPSpecialComponentDefinition RPSpecCompDef = _specCompDef?.CreateInstance();

            if (RPSpecCompDef == null)
                return null;

            RPSpecCompDef.ShowBeforePlace = chShowBeforePlacing.Checked;
            // The flag is written to both objects and is left out of the comparison below.
            // Toggling only this checkbox therefore returns the loaded definition with the flag
            // updated in place.
            _specCompDef.ShowBeforePlace = chShowBeforePlacing.Checked;

            RPSpecCompDef.Color = cpiSpecCompColor.Color;
            RPSpecCompDef.Size.Parse(peSize.GetValueFromControl());
            RPSpecCompDef.PinCount = new Property(new PropDef(Common.UNIT_CLASS.COUNT, string.Empty, Common.PROP_TYPE.DATA),
                                                   new ValueHolder(iiPinCount.Value));
            RPSpecCompDef.PinNamePrefix = txtPinNamePrefix.Text;
            
            // Size and pin count are compared with a tolerance. For example, a loaded pin count of
            // 8 and a spinner value of 8 count as unchanged.
            if (RPSpecCompDef.Color != _specCompDef.Color ||
                !RPSpecCompDef.Size.ValueHolder.NumVal.EqualsWithEps(_specCompDef.Size.ValueHolder.NumVal) ||
                !RPSpecCompDef.PinCount.ValueHolder.NumVal.EqualsWithEps(_specCompDef.PinCount.ValueHolder.NumVal) ||
                RPSpecCompDef.PinNamePrefix!= _specCompDef.PinNamePrefix)
            {
                // Create GUID
                Property GuidPrg = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.PART_GUID));
                GuidPrg.ValueString();

                // The new ID pairs a generated GUID with the numeric value of the PART_GUID
                // property as its version number.
                RPSpecCompDef.ID = new GUIDVer(GuidUtils.GenerateGUID(),
                    (int)GuidPrg.ValueHolder.NumVal);
                
                return RPSpecCompDef;
            }

            return _specCompDef;
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            init = true;

            // Only the first element is used and senders is ignored; vals[0] is expected to be an
            // RPSpecialComponentDefinition.
            _specCompDef = vals[0] as RPSpecialComponentDefinition;

            cpiSpecCompColor.Color = _specCompDef.Color;
            peSize.Property = _specCompDef.Size.Clone();
            // The stored numeric value is converted to an int for the spinner, which accepts 0 to
            // 100.
            iiPinCount.Value = Convert.ToInt32(_specCompDef.PinCount.ValueHolder.NumVal);
            chShowBeforePlacing.Checked = _specCompDef.ShowBeforePlace;
            txtPinNamePrefix.Text = _specCompDef.PinNamePrefix;

            init = false;
        }

        public bool ReadOnly
        {
            // The control always reports itself as editable, and the setter ignores assignments.
            get { return false; }
            set { }
        }

        private void RPConnectorDef_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void OnValueChanged()
        {
            // The event is raised only when it has subscribers and no load is in progress.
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

        private void iiPinCount_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        protected LabelStd lblSize;
        private PropEdit peSize;
        private ComboBoxColorPicker cpiSpecCompColor;
        protected LabelStd lblSpecCompColor;
        private LangRes langRes1;
        private NudStd iiPinCount;
        protected LabelStd lblPinCount;
        private CheckBoxX chShowBeforePlacing;
        protected LabelStd lblPinNamePrefix;
        private TextBoxStd txtPinNamePrefix;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Drops the reference to the loaded definition when the control is disposed.
            _specCompDef = null;
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// The size editor rejects zero and negative lengths, and the pin count spinner is limited
        /// to 0 to 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblSize = new LabelStd();
            this.peSize = new PropEdit();
            this.cpiSpecCompColor = new ComboBoxColorPicker();
            this.lblSpecCompColor = new LabelStd();
            this.langRes1 = new LangRes(this.components);
            this.iiPinCount = new NudStd();
            this.lblPinCount = new LabelStd();
            this.chShowBeforePlacing = new CheckBoxX();
            this.lblPinNamePrefix = new LabelStd();
            this.txtPinNamePrefix = new TextBoxStd();
            ((ISupportInitialize)(this.langRes1)).BeginInit();
            ((ISupportInitialize)(this.iiPinCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSize
            // 
            this.lblSize.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblSize.AutoSize = true;
            this.lblSize.BackColor = Color.Transparent;
            this.lblSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSize.ForeColor = SystemColors.WindowText;
            this.lblSize.Location = new Point(3, 6);
            this.langRes1.SetLRSable(this.lblSize, LRSOption.Translate);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new Size(26, 16);
            this.lblSize.TabIndex = 9;
            this.lblSize.Text = "Size:";
            // 
            // peSize
            // 
            this.peSize.AllowNegative = false;
            this.peSize.AllowZero = false;
            this.peSize.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.peSize.ForeColor = Color.Black;
            this.peSize.Location = new Point(3, 26);
            this.langRes1.SetLRSable(this.peSize, LRSOption.Ignore);
            this.peSize.MultiLine = false;
            this.peSize.Name = "peSize";
            this.peSize.ReadOnly = false;
            this.peSize.Size = new Size(168, 20);
            this.peSize.TabIndex = 11;
            this.peSize.Tag = "@nolrs";
            ((BasePropEdit)this.peSize).Type = Common.UNIT_CLASS.LENGTH;
            this.peSize.Leave += new EventHandler(this.peSize_Leave);
            // 
            // cpiSpecCompColor
            // 
            this.cpiSpecCompColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cpiSpecCompColor.DrawMode = DrawMode.OwnerDrawFixed;
            this.cpiSpecCompColor.DropDownHeight = 1;
            this.cpiSpecCompColor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cpiSpecCompColor.DropDownWidth = 1;
            this.cpiSpecCompColor.FormattingEnabled = true;
            this.cpiSpecCompColor.IntegralHeight = false;
            this.cpiSpecCompColor.Items.AddRange(new object[] {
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
            this.cpiSpecCompColor.Location = new Point(3, 73);
            this.langRes1.SetLRSable(this.cpiSpecCompColor, LRSOption.Ignore);
            this.cpiSpecCompColor.Name = "cpiSpecCompColor";
            this.cpiSpecCompColor.ShowAlpha = true;
            this.cpiSpecCompColor.Size = new Size(168, 21);
            this.cpiSpecCompColor.TabIndex = 12;
            this.cpiSpecCompColor.SelectedColorChanged += new EventHandler(this.cpiBackgroundColor_SelectedColorChanged);
            // 
            // lblSpecCompColor
            // 
            this.lblSpecCompColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblSpecCompColor.AutoSize = true;
            this.lblSpecCompColor.BackColor = Color.Transparent;
            this.lblSpecCompColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSpecCompColor.ForeColor = SystemColors.WindowText;
            this.lblSpecCompColor.Location = new Point(3, 53);
            this.langRes1.SetLRSable(this.lblSpecCompColor, LRSOption.Translate);
            this.lblSpecCompColor.Name = "lblColor";
            this.lblSpecCompColor.Size = new Size(31, 16);
            this.lblSpecCompColor.TabIndex = 11;
            this.lblSpecCompColor.Text = "Color:";
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "RPSpecialComponentDef";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // iiPinCount
            // 
            this.iiPinCount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.iiPinCount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPinCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPinCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPinCount.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.iiPinCount.Location = new Point(3, 128);
            this.langRes1.SetLRSable(this.iiPinCount, LRSOption.Ignore);
            this.iiPinCount.MaxValue = 100;
            this.iiPinCount.MinValue = 0;
            this.iiPinCount.Name = "iiPinCount";
            this.iiPinCount.ShowUpDown = true;
            this.iiPinCount.Size = new Size(168, 21);
            this.iiPinCount.TabIndex = 13;
            this.iiPinCount.Leave += new EventHandler(this.iiPinCount_Leave);
            // 
            // lblPinCount
            // 
            this.lblPinCount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblPinCount.AutoSize = true;
            this.lblPinCount.BackColor = Color.Transparent;
            this.lblPinCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPinCount.ForeColor = SystemColors.WindowText;
            this.lblPinCount.Location = new Point(3, 108);
            this.langRes1.SetLRSable(this.lblPinCount, LRSOption.Translate);
            this.lblPinCount.Name = "lblPinCount";
            this.lblPinCount.Size = new Size(52, 16);
            this.lblPinCount.TabIndex = 19;
            this.lblPinCount.Text = "Pin count:";
            // 
            // chShowBeforePlacing
            // 
            this.chShowBeforePlacing.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chShowBeforePlacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chShowBeforePlacing.Location = new Point(3, 205);
            this.langRes1.SetLRSable(this.chShowBeforePlacing, LRSOption.Translate);
            this.chShowBeforePlacing.Name = "chShowBeforePlacing";
            this.chShowBeforePlacing.Size = new Size(168, 25);
            this.chShowBeforePlacing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chShowBeforePlacing.TabIndex = 21;
            this.chShowBeforePlacing.Text = "Show before placing";
            // 
            // lblPinNamePrefix
            // 
            this.lblPinNamePrefix.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblPinNamePrefix.AutoSize = true;
            this.lblPinNamePrefix.BackColor = Color.Transparent;
            this.lblPinNamePrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPinNamePrefix.ForeColor = SystemColors.WindowText;
            this.lblPinNamePrefix.Location = new Point(3, 156);
            this.langRes1.SetLRSable(this.lblPinNamePrefix, LRSOption.Translate);
            this.lblPinNamePrefix.Name = "lblPinNamePrefix";
            this.lblPinNamePrefix.Size = new Size(77, 16);
            this.lblPinNamePrefix.TabIndex = 26;
            this.lblPinNamePrefix.Text = "PinNamePrefix:";
            // 
            // txtPinNamePrefix
            // 
            this.txtPinNamePrefix.Border.Class = "TextBoxBorder";
            this.txtPinNamePrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtPinNamePrefix.Location = new Point(3, 176);
            this.langRes1.SetLRSable(this.txtPinNamePrefix, LRSOption.Ignore);
            this.txtPinNamePrefix.Name = "txtPinNamePrefix";
            this.txtPinNamePrefix.Size = new Size(168, 21);
            this.txtPinNamePrefix.TabIndex = 28;
            this.txtPinNamePrefix.Tag = "@nolrs";
            // 
            // RPSpecialComponentDef
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtPinNamePrefix);
            this.Controls.Add(this.lblPinNamePrefix);
            this.Controls.Add(this.chShowBeforePlacing);
            this.Controls.Add(this.iiPinCount);
            this.Controls.Add(this.lblPinCount);
            this.Controls.Add(this.cpiSpecCompColor);
            this.Controls.Add(this.lblSpecCompColor);
            this.Controls.Add(this.peSize);
            this.Controls.Add(this.lblSize);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.langRes1.SetLRSable(this, LRSOption.Translate);
            this.Name = "RPSpecialComponentDef";
            this.Size = new Size(174, 237);
            this.Leave += new EventHandler(this.RPConnectorDef_Leave);
            ((ISupportInitialize)(this.langRes1)).EndInit();
            ((ISupportInitialize)(this.iiPinCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
