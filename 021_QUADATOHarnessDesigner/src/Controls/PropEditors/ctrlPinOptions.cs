/*
 * Edits the PinOptions flags of one or several pins with five check boxes. "Customized" gates the
 * four requirement boxes: they are enabled only while it is checked. SetValue copies the first
 * pin's flags into the boxes and marks a box indeterminate when the pins disagree on that flag. It
 * suppresses ValueChanged while doing so. User clicks raise ValueChanged, and
 * PrepareValueForSetToObj then turns the current check states into a new PinOptions. Two boxes are
 * linked: a terminal on the pin needs a wire terminal, so checking or clearing one can change the
 * other.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    /// <summary>
    /// Edits PinOptions flags. With several pins selected, a flag that differs shows Indeterminate
    /// and is written back as Tristate.isIndefinable.
    /// </summary>
    public class ctrlPinOptions : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// Gate for ValueChanged. It is false during SetValue and during the linked changes between
        /// the two terminal boxes.
        /// </summary>
        private bool allowRaiseValueChanged;

        private IContainer components;
        private CheckBoxStd chCustomized;
        private CheckBoxStd chWireTerminalReq;
        private CheckBoxStd chTerminalOnPinReq;
        private CheckBoxStd chSealReq;
        private CheckBoxStd chPlugReq;

        public ctrlPinOptions()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The designer texts are placeholders starting with "!". The localized captions
            // replace them once the control is created.
            chWireTerminalReq.Text = LRS.Instance["Designer", "ctrlPinOptions.chWireTerminalReq", "ctrlPinOptions.chWireTerminalReq"];
            chTerminalOnPinReq.Text = LRS.Instance["Designer", "ctrlPinOptions.chTerminalOnPinReq", "ctrlPinOptions.chTerminalOnPinReq"];
            chSealReq.Text = LRS.Instance["Designer", "ctrlPinOptions.chSealReq", "ctrlPinOptions.chSealReq"];
            chPlugReq.Text = LRS.Instance["Designer", "ctrlPinOptions.chPlugReq", "ctrlPinOptions.chPlugReq"];
            chCustomized.Text = LRS.Instance["Designer", "ctrlPinOptions.chCustomized", "ctrlPinOptions.chCustomized"];
        }

        /// <summary>
        /// Ignores valueinObj and builds a fresh PinOptions from the boxes. An indeterminate box
        /// becomes Tristate.isIndefinable. The argument order, not the box order on screen, decides
        /// which flag each box writes.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            return new PinOptions(
                ChBoxToTristate(chCustomized.CheckState),
                ChBoxToTristate(chSealReq.CheckState),
                ChBoxToTristate(chWireTerminalReq.CheckState),
                ChBoxToTristate(chTerminalOnPinReq.CheckState),
                ChBoxToTristate(chPlugReq.CheckState));
        }

        #region IPropertyBarControlBase Members

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            var customized = true;
            var wireTerminalReq = true;
            var terminalOnPinReq = true;
            var sealReq = true;
            var plugReq = true;

            allowRaiseValueChanged = false;

            // Each pin is compared with the previous one, not the first. Any value that differs
            // from the first still shows up as a change somewhere in the run. For example, seal
            // flags true, true, false mark chSealReq indeterminate at the third pin.
            for (var i = 0; i < vals.Length; i++)
            {
                PinOptions pinoptions = vals[i] as PinOptions;
                //check controls
                if (i == 0)
                {
                    // Assigning Checked here runs the CheckedChanged handlers. This includes the
                    // links between the terminal boxes, but they cannot raise ValueChanged while
                    // the gate is off.
                    chWireTerminalReq.Checked = pinoptions.IsWireTerminalRequired();
                    chTerminalOnPinReq.Checked = pinoptions.IsTerminalOnPinRequired();
                    chSealReq.Checked = pinoptions.IsSealRequired();
                    chPlugReq.Checked = pinoptions.IsPlugRequired();
                    chCustomized.Checked = pinoptions.IsCustomized();
                }

                // The i > 0 guard makes the initial true locals irrelevant for the first pin.
                if (pinoptions.IsCustomized() != customized && i > 0)
                    chCustomized.CheckState = CheckState.Indeterminate;

                if (pinoptions.IsWireTerminalRequired() != wireTerminalReq && i > 0)
                    chWireTerminalReq.CheckState = CheckState.Indeterminate;

                if (pinoptions.IsTerminalOnPinRequired() != terminalOnPinReq && i > 0)
                    chTerminalOnPinReq.CheckState = CheckState.Indeterminate;

                if (pinoptions.IsSealRequired() != sealReq && i > 0)
                    chSealReq.CheckState = CheckState.Indeterminate;

                if (pinoptions.IsPlugRequired() != plugReq && i > 0)
                    chPlugReq.CheckState = CheckState.Indeterminate;

                sealReq = pinoptions.IsSealRequired();
                plugReq = pinoptions.IsPlugRequired();
                wireTerminalReq = pinoptions.IsWireTerminalRequired();
                terminalOnPinReq = pinoptions.IsTerminalOnPinRequired();
                customized = pinoptions.IsCustomized();
            }
            // Runs before the gate reopens, so enabling or disabling the boxes raises no event.
            SetVisibility();
            allowRaiseValueChanged = true;
        }

        public bool ReadOnly
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        #endregion

        /// <summary>
        /// Maps Checked to isTrue and Unchecked to isFalse. Anything else, in practice
        /// Indeterminate, maps to isIndefinable.
        /// </summary>
        private Tristate ChBoxToTristate(CheckState chState)
        {
            if (chState == CheckState.Checked)
                return Tristate.isTrue;
            if (chState == CheckState.Unchecked)
                return Tristate.isFalse;
            return Tristate.isIndefinable;
        }

        /// <summary>
        /// The requirement boxes are enabled only when Customized is fully checked. An
        /// indeterminate Customized disables them too.
        /// </summary>
        private void SetVisibility()
        {
            chWireTerminalReq.Enabled = TriState2Bool(chCustomized.CheckState);
            chTerminalOnPinReq.Enabled = TriState2Bool(chCustomized.CheckState);
            chPlugReq.Enabled = TriState2Bool(chCustomized.CheckState);
            chSealReq.Enabled = TriState2Bool(chCustomized.CheckState);
        }

        private bool TriState2Bool(CheckState chState)
        {
            if (chState == CheckState.Checked)
                return true;
            return false;
        }

        /// <summary>
        /// An indeterminate box is not reported, since it carries no definite value to write.
        /// </summary>
        private void InvokeValueChanged(CheckBoxStd chBox)
        {
            if (allowRaiseValueChanged && chBox.CheckState != CheckState.Indeterminate)
                ValueChanged(this, new EventArgs());
        }

        #region Events

        private void chCustomized_CheckedChanged(object sender, EventArgs e)
        {
            SetVisibility();
            InvokeValueChanged(chCustomized);
        }

        private void chWireTerminalReq_CheckedChanged(object sender, EventArgs e)
        {
            // The linked change to the other box fires that box's handler. Closing the gate
            // meanwhile yields only one ValueChanged per click, and the saved value is restored
            // afterwards rather than forced to true.
            var raiseVal = allowRaiseValueChanged;
            allowRaiseValueChanged = false;
            // Clearing the wire-terminal requirement also clears the terminal-on-pin requirement.
            // The reverse link is in the next handler.
            if (!chWireTerminalReq.Checked)
                chTerminalOnPinReq.Checked = false;
            allowRaiseValueChanged = raiseVal;
            InvokeValueChanged(chWireTerminalReq);
        }

        private void chTerminalOnPinReq_CheckedChanged(object sender, EventArgs e)
        {
            var raiseVal = allowRaiseValueChanged;
            allowRaiseValueChanged = false;
            // Checking terminal-on-pin forces the wire terminal on. That handler sees Checked
            // true, so it does not clear this box again.
            if (chTerminalOnPinReq.Checked)
                chWireTerminalReq.Checked = true;
            allowRaiseValueChanged = raiseVal;
            InvokeValueChanged(chTerminalOnPinReq);
        }

        private void chSealReq_CheckedChanged(object sender, EventArgs e)
        {
            InvokeValueChanged(chSealReq);
        }

        private void chPlugReq_CheckedChanged(object sender, EventArgs e)
        {
            InvokeValueChanged(chPlugReq);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Every check box is wired to its CheckedChanged handler. The texts set here are replaced
        /// in OnCreateControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.chCustomized = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chWireTerminalReq = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chTerminalOnPinReq = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chSealReq = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chPlugReq = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.SuspendLayout();
            // 
            // chCustomized
            // 
            this.chCustomized.AutoSize = true;
            this.chCustomized.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chCustomized.Location = new System.Drawing.Point(4, 5);
            this.chCustomized.Name = "chCustomized";
            this.chCustomized.Size = new System.Drawing.Size(82, 16);
            this.chCustomized.TabIndex = 0;
            this.chCustomized.Text = "!Customized";
            this.chCustomized.CheckedChanged += new System.EventHandler(this.chCustomized_CheckedChanged);
            // 
            // chWireTerminalReq
            // 
            this.chWireTerminalReq.AutoSize = true;
            this.chWireTerminalReq.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chWireTerminalReq.Location = new System.Drawing.Point(4, 23);
            this.chWireTerminalReq.Name = "chWireTerminalReq";
            this.chWireTerminalReq.Size = new System.Drawing.Size(134, 16);
            this.chWireTerminalReq.TabIndex = 1;
            this.chWireTerminalReq.Text = "!WireTerminalRequired";
            this.chWireTerminalReq.CheckedChanged += new System.EventHandler(this.chWireTerminalReq_CheckedChanged);
            // 
            // chTerminalOnPinReq
            // 
            this.chTerminalOnPinReq.AutoSize = true;
            this.chTerminalOnPinReq.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chTerminalOnPinReq.Location = new System.Drawing.Point(4, 41);
            this.chTerminalOnPinReq.Name = "chTerminalOnPinReq";
            this.chTerminalOnPinReq.Size = new System.Drawing.Size(140, 16);
            this.chTerminalOnPinReq.TabIndex = 1;
            this.chTerminalOnPinReq.Text = "!TerminalOnPinRequired";
            this.chTerminalOnPinReq.CheckedChanged += new System.EventHandler(this.chTerminalOnPinReq_CheckedChanged);
            // 
            // chSealReq
            // 
            this.chSealReq.AutoSize = true;
            this.chSealReq.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chSealReq.Location = new System.Drawing.Point(4, 59);
            this.chSealReq.Name = "chSealReq";
            this.chSealReq.Size = new System.Drawing.Size(90, 16);
            this.chSealReq.TabIndex = 2;
            this.chSealReq.Text = "!SealRequired";
            this.chSealReq.CheckedChanged += new System.EventHandler(this.chSealReq_CheckedChanged);
            // 
            // chPlugReq
            // 
            this.chPlugReq.AutoSize = true;
            this.chPlugReq.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chPlugReq.Location = new System.Drawing.Point(4, 77);
            this.chPlugReq.Name = "chPlugReq";
            this.chPlugReq.Size = new System.Drawing.Size(84, 16);
            this.chPlugReq.TabIndex = 3;
            this.chPlugReq.Text = "!PluRequired";
            this.chPlugReq.CheckedChanged += new System.EventHandler(this.chPlugReq_CheckedChanged);
            // 
            // ctrlPinOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chPlugReq);
            this.Controls.Add(this.chSealReq);
            this.Controls.Add(this.chWireTerminalReq);
            this.Controls.Add(this.chTerminalOnPinReq);
            this.Controls.Add(this.chCustomized);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "ctrlPinOptions";
            this.Size = new System.Drawing.Size(144, 97);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
