/*
 * Edits the text of one or more label occurrences, with a check box that says whether the text is
 * customized. SetValue loads the selection and remembers the label IDs. The check box and a focus
 * change on the text box raise ValueChanged. The property bar can then call PrepareCommand, which
 * looks the IDs up again and builds one undoable multi-command holding a property change per
 * label. When the selected labels disagree, the box shows blank text and an indeterminate check.
 * Their texts are only overwritten if the user actually types.
 */
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlLabelText : UserControl, IPropertyBarControlCMD
    {
        /// <summary>
        /// IDs of the labels loaded by SetValue. They are kept as IDs and resolved again in
        /// PrepareCommand. An empty list makes PrepareCommand return null.
        /// </summary>
        List<string> _occIDs;
        /// <summary>
        /// True while SetValue fills the controls, so the CheckedChanged that this fires is not
        /// reported as a user edit.
        /// </summary>
        bool _loading;
        /// <summary>
        /// Set when the selected labels differ in text or in the customized flag, so the blank text
        /// box is not written back over them.
        /// </summary>
        bool _mixedText;

        private IContainer components;
        private TextBox txtLabelText;
        private CheckBoxStd chCustomized;

        public ctrlLabelText()
        {
            InitializeComponent();
            // Replaces the designer text of the check box with the localized one.
            chCustomized.Text = LRS.Instance["Controls", "customized", "customized"];
        }

        #region IPropertyBarControlBase Members

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            _occIDs = new List<string>();
            _mixedText = false;
            // Setting Text does not clear Modified on every runtime, and this control is reused
            // for later selections, so an edit made before does not count as one now.
            txtLabelText.Modified = false;
            // With no values, _occIDs stays empty and the controls keep whatever they showed
            // before.
            if (vals.Count() <= 0)
                return;

            // Must be set before any control is touched, because assigning Checked raises
            // chCustomized_CheckedChanged.
            _loading = true;
            if (vals.Count() == 1)
            {
                var occ = vals[0] as IOccLabel;
                if (occ == null)
                {
                    // _loading is reset on this early exit too, or later user edits would be
                    // ignored.
                    _loading = false;
                    return;
                }

                _occIDs.Add(occ.ID);
                chCustomized.Checked = occ.CustomizedText;
                txtLabelText.Enabled = occ.CustomizedText;
                txtLabelText.Text = occ.LabelText;
            }
            else
            {
                // The first label seeds the controls. Each later one is compared against what the
                // controls currently show.
                for (var i = 0; i < vals.Length; i++)
                {
                    var occ = vals[i] as IOccLabel;
                    // Stops at the first value that is not a label, keeping the IDs gathered so
                    // far.
                    if (occ == null)
                        break;

                    _occIDs.Add((vals[i] as IOccLabel).ID);
                    if (i == 0)
                    {
                        chCustomized.Checked = occ.CustomizedText;
                        txtLabelText.Enabled = occ.CustomizedText;
                        txtLabelText.Text = occ.LabelText;
                    }
                    else
                    {
                        // For example, with labels (customized, "A") and (not customized, "A"),
                        // the check goes indeterminate and the text is blanked.
                        if (chCustomized.Checked != occ.CustomizedText)
                        {
                            chCustomized.CheckState = CheckState.Indeterminate;
                            txtLabelText.Text = string.Empty;
                            _mixedText = true;
                        }

                        // Once the text is blanked, any later label with non-empty text keeps it
                        // blank. With "A" and "B", the box stays empty and _mixedText is set.
                        if (txtLabelText.Text != occ.LabelText)
                        {
                            txtLabelText.Text = string.Empty;
                            _mixedText = true;
                        }
                    }
                }
            }
            _loading = false;
        }

        public bool ReadOnly
        {
            get
            {
                return false;
            }
            set
            {
                // Disables the whole control. The getter still reports false.
                this.Enabled = !value;
            }
        }

        #endregion

        #region Events

        private void chCustomized_CheckedChanged(object sender, EventArgs e)
        {
            // The text box is only enabled or disabled here when someone listens, so the box
            // follows the check only while the control is live in the property bar.
            if (!_loading && ValueChanged != null)
            {
                txtLabelText.Enabled = chCustomized.Checked;
                ValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Text edits are reported when focus leaves the box, not on each keystroke.
        /// </summary>
        private void txtLabelText_Leave(object sender, EventArgs e)
        {
            if (!_loading && ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        #endregion

        #region IPropertyBarControlCMD members

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            if (_occIDs == null || _occIDs.Count == 0)
                return null;

            // The organizer of the first label owns the multi-command and supplies the view for
            // each property change.
            var occ = SelfControler<BaseOccurrence>.FindInstance(_occIDs[0]).ParentOrganizer;
            var cmd = new CmdOccMultiCmdHandler(occ, true, false, false);

            if (_loading)
                return null;
            if (_occIDs == null)
                return null;

            foreach (var oi in _occIDs)
            {
                var olabel = SelfControler<BaseOccurrence>.FindInstance(oi) as IOccLabel;
                if (olabel != null)
                {
                    var cmdPC = new CmdPropertyChange(occ.CurrentView, false, false);
                    cmdPC.AddChangedItem(new ChangedItem(olabel, "CustomizedText", olabel.CustomizedText, chCustomized.Checked, false));
                    // CustomizedText is always written. LabelText is written only when the
                    // selection shared one text or the user typed into the blank box. This keeps a
                    // blank, mixed box from erasing different texts.
                    if (!_mixedText || txtLabelText.Modified)
                        cmdPC.AddChangedItem(new ChangedItem(olabel, "LabelText", olabel.LabelText, txtLabelText.Text, false));
                    // Each label gets its own property change inside the one multi-command, so the
                    // whole edit is a single undo step.
                    cmd.AddCommand(cmdPC, true);
                }
            }
            return cmd;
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
        /// The Fill-docked text box is added before the Top-docked check box. The check box
        /// therefore takes the top strip and the text box fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtLabelText = new System.Windows.Forms.TextBox();
            this.chCustomized = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.SuspendLayout();
            // 
            // txtLabelText
            // 
            this.txtLabelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLabelText.Location = new System.Drawing.Point(0, 16);
            this.txtLabelText.Multiline = true;
            this.txtLabelText.Name = "txtLabelText";
            this.txtLabelText.Size = new System.Drawing.Size(308, 92);
            this.txtLabelText.TabIndex = 0;
            this.txtLabelText.Leave += new System.EventHandler(this.txtLabelText_Leave);
            // 
            // chCustomized
            // 
            this.chCustomized.AutoSize = true;
            this.chCustomized.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chCustomized.Dock = System.Windows.Forms.DockStyle.Top;
            this.chCustomized.FocusCuesEnabled = false;
            this.chCustomized.Location = new System.Drawing.Point(0, 0);
            this.chCustomized.Name = "chCustomized";
            this.chCustomized.Padding = new System.Windows.Forms.Padding(3, 2, 0, 3);
            this.chCustomized.Size = new System.Drawing.Size(78, 16);
            this.chCustomized.TabIndex = 1;
            this.chCustomized.Text = "Customized";
            this.chCustomized.CheckedChanged += new System.EventHandler(this.chCustomized_CheckedChanged);
            // 
            // ctrlLabelText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtLabelText);
            this.Controls.Add(this.chCustomized);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "ctrlLabelText";
            this.Size = new System.Drawing.Size(308, 108);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
