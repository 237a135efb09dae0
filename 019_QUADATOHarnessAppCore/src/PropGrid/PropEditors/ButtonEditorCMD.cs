/*
 * Abstract base for property-bar editors shown as a single button. Subclasses load the value in
 * InitValue, give the caption through GetButtonText and handle clicks in button_Click.
 * PrepareCommand returns whatever command a subclass stored in cmd and ignores its arguments.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public abstract partial class ButtonEditorCMD : UserControl, IPropertyBarControlCMD
    {
        protected ButtonEditorCMD()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected Command cmd;
        protected bool __blockCmdPanelSwitch;

        protected void RaiseValueChanged()
        {
            // While __blockCmdPanelSwitch is set, ValueChanged handlers run with
            // BaseControl.AllowSwitchSidebarOnCommand turned off, and the saved value is put back
            // afterwards.
            bool bOld = BaseControl.AllowSwitchSidebarOnCommand;
            if (__blockCmdPanelSwitch)
            {
                BaseControl.AllowSwitchSidebarOnCommand = false;
            }

            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
            BaseControl.AllowSwitchSidebarOnCommand = bOld;
        }
        protected abstract void button_Click(object sender, EventArgs e);

        public IUndoable PrepareCommand(System.Collections.Generic.IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            return cmd;
        }

        public event EventHandler ValueChanged;
        protected abstract string GetButtonText();
        protected abstract void InitValue(object[] val);
        
        public void SetValue(object[] vals, object[] senders)
        {
            // InitValue runs first so that the caption reflects the new value. With more than one
            // value the button is disabled.
            InitValue(vals);
            btnAction.Text = GetButtonText();
            if (vals.Length > 1)
            {
                this.Enabled = false;
                return;
            }
            else this.Enabled = true;
        }

        public bool ReadOnly
        {
            // Never read-only; assignments are ignored.
            get { return false; }
            set { }
        }
    }
}
