/*
 * Property-bar editor with two radio buttons that select whether an active dimension shows segment
 * length or point distance. SetValue displays the first incoming value. PrepareValueForSetToObj
 * hands back whatever the buttons currently show. A CheckedChanged on either button raises
 * ValueChanged. The button texts are resource keys that langRes1 translates.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlADimValSelector : UserControl, IPropertyBarControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbSegLength;
        private System.Windows.Forms.RadioButton rbPointDistance;
        private Common.LrsSystem.LangRes langRes1;

        public ctrlADimValSelector()
            : base()
        {
            InitializeComponent();
        }

        #region IPropertyBarControl Members

        /// <summary>
        /// Neither button checked maps to NotSet, which is what a mixed or unknown value shows.
        /// </summary>
        private ActiveDimensionValueType DisplayedValue
        {
            get
            {
                if (rbSegLength.Checked)
                    return ActiveDimensionValueType.SegmentLength;
                else if (rbPointDistance.Checked)
                    return ActiveDimensionValueType.PointDistance;
                return ActiveDimensionValueType.NotSet;
            }
            set
            {
                // Each change of Checked fires the shared CheckedChanged handler. Switching from
                // one type to the other therefore raises ValueChanged twice, once for the button
                // cleared and once for the button set.
                switch (value)
                {
                    case ActiveDimensionValueType.SegmentLength:
                        rbPointDistance.Checked = false;
                        rbSegLength.Checked = true;
                        break;
                    case ActiveDimensionValueType.PointDistance:
                        rbPointDistance.Checked = true;
                        rbSegLength.Checked = false;
                        break;
                    // Any other value, including NotSet, clears both buttons.
                    default:
                        rbPointDistance.Checked = false;
                        rbSegLength.Checked = false;
                        break;
                }
            }
        }
        /// <summary>
        /// The incoming object is ignored. The result is the displayed choice, which is NotSet when
        /// neither button is checked.
        /// </summary>
        public object PrepareValueForSetToObj( object valueinObj)
        {
            return DisplayedValue;
        }

        public   event EventHandler ValueChanged;

        public  void SetValue(object[] vals, object[] senders)
        {
            if (vals.Length == 0)
                return;

            // Only the first value is shown. A value that is not this enum, such as null, leaves
            // the buttons as they were.
            if (vals[0] is ActiveDimensionValueType)
                DisplayedValue = (ActiveDimensionValueType)vals[0];
        }

        public  bool ReadOnly 
        { 
            get 
            { 
                // Both buttons are enabled and disabled together, so one button's state stands for
                // both.
                return !rbPointDistance.Enabled;
            }
            set
            {
                rbPointDistance.Enabled = rbSegLength.Enabled = !value;
            }
        }
        #endregion
        /// <summary>
        /// Both radio buttons are wired to this handler, so a change to either one raises
        /// ValueChanged.
        /// </summary>
        private void rbPointDistance_CheckedChanged(object sender, EventArgs e)
        {
            RaiseValueChanged();
        }

        private void RaiseValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes langRes1, because it was created with that
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two buttons share one parent, so checking one clears the other. langRes1 is
        /// registered for each button and for the control itself, and its EndInit comes after every
        /// control is set up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rbSegLength = new System.Windows.Forms.RadioButton();
            this.rbPointDistance = new System.Windows.Forms.RadioButton();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // rbSegLength
            // 
            this.rbSegLength.AutoSize = true;
            this.rbSegLength.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.rbSegLength, LRSOption.Translate);
            this.rbSegLength.Name = "rbSegLength";
            this.rbSegLength.Size = new System.Drawing.Size(67, 17);
            this.rbSegLength.TabIndex = 0;
            this.rbSegLength.TabStop = true;
            this.rbSegLength.Text = "#segLen";
            this.rbSegLength.UseVisualStyleBackColor = true;
            this.rbSegLength.CheckedChanged += new System.EventHandler(this.rbPointDistance_CheckedChanged);
            // 
            // rbPointDistance
            // 
            this.rbPointDistance.AutoSize = true;
            this.rbPointDistance.Location = new System.Drawing.Point(3, 26);
            this.langRes1.SetLRSable(this.rbPointDistance, LRSOption.Translate);
            this.rbPointDistance.Name = "rbPointDistance";
            this.rbPointDistance.Size = new System.Drawing.Size(62, 17);
            this.rbPointDistance.TabIndex = 1;
            this.rbPointDistance.TabStop = true;
            this.rbPointDistance.Text = "#cpDist";
            this.rbPointDistance.UseVisualStyleBackColor = true;
            this.rbPointDistance.CheckedChanged += new System.EventHandler(this.rbPointDistance_CheckedChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "ctrlADimValSelector";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // ctrlADimValSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbPointDistance);
            this.Controls.Add(this.rbSegLength);
            this.langRes1.SetLRSable(this, LRSOption.Translate);
            this.Name = "ctrlADimValSelector";
            this.Size = new System.Drawing.Size(96, 47);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
