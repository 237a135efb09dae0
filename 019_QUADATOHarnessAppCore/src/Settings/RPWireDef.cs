/*
 * Lets the user edit a wire definition's color, core size, outer diameter and show-before-placing
 * flag inside a property bar. SetValue copies a definition into the controls while the init flag
 * mutes change events. Leaving the control or an editor, or picking a color, raises ValueChanged.
 * PrepareValueForSetToObj then reads the controls back and returns either a new definition with a
 * fresh ID or the original one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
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
using QUADATO.Harness.Common;



namespace QUADATO.Harness.AppCore.Settings
{
    public class RPWireDef : UserControl, IPropertyBarControl
    {
    #region Constructor

        public RPWireDef()
        {
            InitializeComponent();
        }

        #endregion
        private RPWireDefinition _wDef;

        #region IPropertyBarControl Members
        public object PrepareValueForSetToObj(Object valueinObj)
        {
            // The controls' values always go into this new object, but it is returned only if
            // color or a size differs from the loaded definition.
            var aWire = new RPWireDefinition();

            // Null means SetValue has not yet supplied a definition.
            if (_wDef == null)
            {
                return null;
            }

            // The flag is also written into the original, so a checkbox-only change still takes
            // effect when the original is returned below.
            aWire.ShowBeforePlace = _wDef.ShowBeforePlace = chShowBeforePlacing.Checked;
            aWire.Color = cpiBackgroundColor.Color;
            aWire.CoreSize.Parse(peCoreSize.GetValueFromControl());
            aWire.OuterDiameter.Parse(peOuterDiameter.GetValueFromControl());

            // Sizes are compared with a tolerance, so tiny numeric drift from parsing does not
            // count as an edit. ShowBeforePlace is not compared, so it never causes a new ID.
            if (aWire.Color != _wDef.Color || !aWire.OuterDiameter.ValueHolder.NumVal.EqualsWithEps(_wDef.OuterDiameter.ValueHolder.NumVal)
                || !aWire.CoreSize.ValueHolder.NumVal.EqualsWithEps(_wDef.CoreSize.ValueHolder.NumVal))
            {
                var id = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.VERSION));
                id.ValueString(); //то есть если инкрементное значение в дефолтном, то весь дефолт. Да, это криво

                // The new ID pairs a freshly generated GUID with the integer value of the default
                // version property.
                aWire.ID = new GUIDVer(GuidUtils.GenerateGUID(), (int)id.ValueHolder.NumVal);
                return aWire;
            }

            return _wDef;

        }

      

        public event EventHandler ValueChanged;

        /// <summary>
        /// Only vals[0] is read. The sizes are cloned so the editors never change the stored
        /// definition directly.
        /// </summary>
        public void SetValue(Object[] vals, Object[] senders)
        {
            init = true;
            _wDef = vals[0] as RPWireDefinition;

           
            cpiBackgroundColor.Color = _wDef.Color;
            peCoreSize.Property = _wDef.CoreSize.Clone();
            peOuterDiameter.Property = _wDef.OuterDiameter.Clone();

            chShowBeforePlacing.Checked = _wDef.ShowBeforePlace;
           

            init = false;
        }


        /// <summary>
        /// Always editable; the setter ignores its value.
        /// </summary>
        public bool ReadOnly
        {
            get { return false; }
            set { }
        }

        #endregion

        /// <summary>
        /// True only while SetValue fills the controls.
        /// </summary>
        private bool init;

        private void RPConnectorDef_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void OnValueChanged()
        {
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

        private void peOuterDiameter_Leave(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        #region Component Designer generated code

        private IContainer components;
        protected LabelStd lblCoreSize;
        private PropEdit peCoreSize;
        private ComboBoxColorPicker cpiBackgroundColor;
        protected LabelStd lblColor;
        private PropEdit peOuterDiameter;
        protected LabelStd lblOuterDiameter;
        private LangRes langRes1;
        private CheckBoxX chShowBeforePlacing;

        /// <summary>
        /// Drops the reference to the edited definition.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            _wDef = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both length editors reject zero and negative values. Labels and the checkbox are
        /// translated, while the editors and color picker are not.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblCoreSize = new LabelStd();
            this.peCoreSize = new PropEdit();
            this.cpiBackgroundColor = new ComboBoxColorPicker();
            this.lblColor = new LabelStd();
            this.peOuterDiameter = new PropEdit();
            this.lblOuterDiameter = new LabelStd();
            this.langRes1 = new LangRes(this.components);
            this.chShowBeforePlacing = new CheckBoxX();
            ((ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCoreSize
            // 
            this.lblCoreSize.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblCoreSize.AutoSize = true;
            this.lblCoreSize.BackColor = Color.Transparent;
            this.lblCoreSize.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCoreSize.ForeColor = SystemColors.WindowText;
            this.lblCoreSize.Location = new Point(3, 6);
            this.langRes1.SetLRSable(this.lblCoreSize, LRSOption.Translate);
            this.lblCoreSize.Name = "lblCoreSize";
            this.lblCoreSize.Size = new Size(48, 16);
            this.lblCoreSize.TabIndex = 9;
            this.lblCoreSize.Text = "CoreSize:";
            // 
            // peCoreSize
            // 
            this.peCoreSize.AllowNegative = false;
            this.peCoreSize.AllowZero = false;
            this.peCoreSize.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.peCoreSize.ForeColor = Color.Black;
            this.peCoreSize.Location = new Point(3, 26);
            this.langRes1.SetLRSable(this.peCoreSize, LRSOption.Ignore);
            this.peCoreSize.MultiLine = false;
            this.peCoreSize.Name = "peCoreSize";
            this.peCoreSize.ReadOnly = false;
            this.peCoreSize.Size = new Size(174, 20);
            this.peCoreSize.TabIndex = 11;
            this.peCoreSize.Tag = "@nolrs";
            this.peCoreSize.Type = UNIT_CLASS.LENGTH;
            this.peCoreSize.Leave += new EventHandler(this.peSize_Leave);
            // 
            // cpiBackgroundColor
            // 
            this.cpiBackgroundColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cpiBackgroundColor.DrawMode = DrawMode.OwnerDrawFixed;
            this.cpiBackgroundColor.DropDownHeight = 1;
            this.cpiBackgroundColor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cpiBackgroundColor.DropDownWidth = 1;
            this.cpiBackgroundColor.FormattingEnabled = true;
            this.cpiBackgroundColor.IntegralHeight = false;
            this.cpiBackgroundColor.Items.AddRange(new object[] {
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
            this.cpiBackgroundColor.Location = new Point(3, 116);
            this.langRes1.SetLRSable(this.cpiBackgroundColor, LRSOption.Ignore);
            this.cpiBackgroundColor.Name = "cpiBackgroundColor";
            this.cpiBackgroundColor.ShowAlpha = true;
            this.cpiBackgroundColor.Size = new Size(174, 21);
            this.cpiBackgroundColor.TabIndex = 13;
            this.cpiBackgroundColor.SelectedColorChanged += new EventHandler(this.cpiBackgroundColor_SelectedColorChanged);
            // 
            // lblColor
            // 
            this.lblColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblColor.AutoSize = true;
            this.lblColor.BackColor = Color.Transparent;
            this.lblColor.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblColor.ForeColor = SystemColors.WindowText;
            this.lblColor.Location = new Point(3, 96);
            this.langRes1.SetLRSable(this.lblColor, LRSOption.Translate);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new Size(31, 16);
            this.lblColor.TabIndex = 11;
            this.lblColor.Text = "Color:";
            // 
            // peOuterDiameter
            // 
            this.peOuterDiameter.AllowNegative = false;
            this.peOuterDiameter.AllowZero = false;
            this.peOuterDiameter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.peOuterDiameter.ForeColor = Color.Black;
            this.peOuterDiameter.Location = new Point(3, 72);
            this.langRes1.SetLRSable(this.peOuterDiameter, LRSOption.Ignore);
            this.peOuterDiameter.MultiLine = false;
            this.peOuterDiameter.Name = "peOuterDiameter";
            this.peOuterDiameter.ReadOnly = false;
            this.peOuterDiameter.Size = new Size(174, 20);
            this.peOuterDiameter.TabIndex = 12;
            this.peOuterDiameter.Tag = "@nolrs";
            this.peOuterDiameter.Type = UNIT_CLASS.LENGTH;
            this.peOuterDiameter.Leave += new EventHandler(this.peOuterDiameter_Leave);
            // 
            // lblOuterDiameter
            // 
            this.lblOuterDiameter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblOuterDiameter.AutoSize = true;
            this.lblOuterDiameter.BackColor = Color.Transparent;
            this.lblOuterDiameter.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblOuterDiameter.ForeColor = SystemColors.WindowText;
            this.lblOuterDiameter.Location = new Point(3, 52);
            this.langRes1.SetLRSable(this.lblOuterDiameter, LRSOption.Translate);
            this.lblOuterDiameter.Name = "lblOuterDiameter";
            this.lblOuterDiameter.Size = new Size(78, 16);
            this.lblOuterDiameter.TabIndex = 13;
            this.lblOuterDiameter.Text = "OuterDiameter:";
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "RPWireDef";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // chShowBeforePlacing
            // 
            this.chShowBeforePlacing.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chShowBeforePlacing.BackgroundStyle.CornerType = eCornerType.Square;
            this.chShowBeforePlacing.Location = new Point(3, 143);
            this.langRes1.SetLRSable(this.chShowBeforePlacing, LRSOption.Translate);
            this.chShowBeforePlacing.Name = "chShowBeforePlacing";
            this.chShowBeforePlacing.Size = new Size(174, 25);
            this.chShowBeforePlacing.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chShowBeforePlacing.TabIndex = 21;
            this.chShowBeforePlacing.Text = "Show before placing";
            // 
            // RPWireDef
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chShowBeforePlacing);
            this.Controls.Add(this.peOuterDiameter);
            this.Controls.Add(this.lblOuterDiameter);
            this.Controls.Add(this.cpiBackgroundColor);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.peCoreSize);
            this.Controls.Add(this.lblCoreSize);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.langRes1.SetLRSable(this, LRSOption.Translate);
            this.Name = "RPWireDef";
            this.Size = new Size(180, 177);
            this.Leave += new EventHandler(this.RPConnectorDef_Leave);
            ((ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
