/*
 * Edits a uniform scale factor for the selected graphic occurrences through one text box. SetValue
 * shows the shared ratio, or blank when the values differ, and records it as the baseline text.
 * Return or leaving the box validates the text: bad, near-zero or unchanged input restores the
 * baseline, and otherwise ValueChanged is raised once. PrepareCommand parses the text again and
 * returns one undoable multi-command that scales each object by that factor on all three axes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.AppCore.PropGrid;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlScaleEdit : UserControl, IPropertyBarControlCMD
    {
        /// <summary>
        /// Last accepted text. It is restored on invalid or near-zero input and compared against to
        /// skip unchanged commits.
        /// </summary>
        private string defaultval = string.Empty;
        /// <summary>
        /// Set after ValueChanged fires and cleared by any text change, so Return followed by
        /// leaving the box commits only once.
        /// </summary>
        private bool executed;

        private IContainer components;
        private TextBox txtValue;

        public ctrlScaleEdit()
        {
            InitializeComponent();
        }

        #region Events

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            executed = false;
        }

        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                InvokeOnValueChanged();
        }

        private void txtValue_Leave(object sender, EventArgs e)
        {
            InvokeOnValueChanged();
        }

        #endregion

        #region imutable members 

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            // The first changed object's organizer owns the multi-command.
            FlexBaseOrganizer bo = null;
            foreach (var baseobj in changedobj)
            {
                bo = (baseobj as BaseOccurrence).ParentOrganizer;
                break;
            }
            var cmd = new CmdOccMultiCmdHandler(bo, true, false, false);

            var prop = new Property(UNIT_CLASS.RATIO, new ValueHolder());
            // If the text no longer parses, the box is cleared and no command is produced.
            if (!prop.Parse(txtValue.Text))
            {
                txtValue.Text = string.Empty;
                return null;
            }
            foreach (var baseobj in changedobj)
            {
                var valHolder = prop.ValueHolder.Clone();

                // The same factor goes on x, y and z, so an entry of 2 yields the vector (2, 2,
                // 2).
                var scaleVector = new Vector3((float)valHolder.NumVal, (float)valHolder.NumVal, (float)valHolder.NumVal);
                // One scale transform per object, each against that object's own organizer, all
                // added to the one multi-command.
                var cmdScale = new CmdD3DTransform((baseobj as BaseOccurrence).ParentOrganizer,
                    baseobj as BaseGraphOccWsp, scaleVector, TransformTypeDesigner.Scale, false, false, true);
                cmd.AddCommand(cmdScale, true);
            }
            return cmd;
        }

        #endregion

        #region IPropertyBarControlBase Members

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            List<ValueHolder> values = new List<ValueHolder>();
            // Entries that are not ValueHolders are skipped.
            foreach (object vobj in vals)
            {
                var value = vobj as ValueHolder;
                if (value != null)
                    values.Add(value);
            }
            SetTextValue(values);
        }

        private void SetTextValue(List<ValueHolder> vhs)
        {
            var vh = new ValueHolder();
            // True when any value differs from the first. In that case the box and defaultval
            // are both blanked.
            var verySameValues = false;
            // Takes the first value as the reference. With an empty list, vh stays a fresh
            // ValueHolder, and that is what gets formatted.
            foreach (var vhi in vhs)
            {
                vh = vhi;
                break;
            }

            foreach (var vhi in vhs)
            {
                if (vh.NumVal != vhi.NumVal)
                    verySameValues = true;
            }

            if (verySameValues)
            {
                txtValue.Text = "";
                defaultval = "";
            }
            else
            {
                // The shared value is formatted as a ratio on a clone, and that string becomes
                // both the shown text and the baseline.
                var prop = new Property(UNIT_CLASS.RATIO, vh.Clone());
                prop.SetUpStrVal();
                txtValue.Text = prop.ValueHolder.StrVal;
                defaultval = prop.ValueHolder.StrVal;
            }

            // Cleared so the next Return or Leave can commit again.
            executed = false;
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

        private void InvokeOnValueChanged()
        {
            if (executed)
                return;

            var prop = new Property(UNIT_CLASS.RATIO, new ValueHolder());
            if (!prop.Parse(txtValue.Text))
            {
                txtValue.Text = defaultval;
                return;
            }

            // A zero scale is refused. For example, "0" parses but falls under the threshold, so
            // the baseline text comes back.
            if (IsCloseToZero(prop.ValueHolder.NumVal))
            {
                txtValue.Text = defaultval;
                return;
            }

            // Text equal to the baseline is not a change, so leaving the box without editing
            // raises nothing.
            if (txtValue.Text == defaultval)
                return;

            executed = true;
            ValueChanged(this, new EventArgs());
            // The committed text becomes the new baseline for later restores and comparisons.
            defaultval = txtValue.Text;
        }

        private bool IsCloseToZero(double x)
        {
            // The threshold is a float literal, widened to double for the comparison.
            return (Math.Abs(x) < 0.00001f);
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
        /// The text box's TextChanged, KeyDown and Leave events drive the commit logic above.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtValue
            // 
            this.txtValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtValue.Location = new System.Drawing.Point(0, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(170, 21);
            this.txtValue.TabIndex = 0;
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyDown);
            this.txtValue.Leave += new System.EventHandler(this.txtValue_Leave);
            // 
            // ctrlScaleEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtValue);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "ctrlScaleEdit";
            this.Size = new System.Drawing.Size(170, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
