/*
 * Shows one constraint relation as a row: a label with the given name and an icon, plus go-to and
 * delete buttons. InitMe stores two callbacks, looks up the occurrence by id to pick the icon from
 * its constraint kind and the master flag, and keeps the id in Tag. Each button click passes that
 * Tag back to its callback. The parameterless constructor leaves the row with no callbacks and no
 * Tag until InitMe is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using ToolTip = System.Windows.Forms.ToolTip;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors {
    public class ConstraintLineEdit : UserControl {
        /// <summary>
        /// Called with the row's id when the delete button is clicked; while it is null the click
        /// does nothing.
        /// </summary>
        protected Action<string> _relationDeleted;
        protected Action<string> _relationGoTo;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblName;
        public Primitives.StdControls.ButtonStd btnGotoConstraint;
        public Primitives.StdControls.ButtonStd btnDeleteConstraint;

        public ConstraintLineEdit() { InitializeComponent(); }

        public ConstraintLineEdit(string name, string id, bool master, Action<string> relationDeleted, Action<string> relationGoTo) {
            InitializeComponent();
            InitMe(name, id, master, relationDeleted, relationGoTo);
        }

        /// <summary>
        /// Can be called again on the same row; each call replaces the callbacks, text, tooltips
        /// and Tag, and replaces the icon only when a matching constraint is found.
        /// </summary>
        public void InitMe(string name, string id, bool master, Action<string> relationDeleted, Action<string> relationGoTo) {
            this._relationDeleted = relationDeleted;
            this._relationGoTo = relationGoTo;
            btnDeleteConstraint.Tooltip = Singleton<LRS>.Instance["Studio", "DeleteConstraintTooltip", "DeleteConstraintTooltip"];
            btnGotoConstraint.Tooltip = Singleton<LRS>.Instance["Studio", "EditConstraintTooltip", "EditConstraintTooltip"];
            lblName.Text = name;
            var constraint = SelfControler<BaseOccurrence>.FindInstance(id);
            // When no occurrence matches the id, or it is neither constraint kind tested below,
            // the label keeps its current image, which right after construction is the
            // simple-constraint slave icon set in InitializeComponent.
            if (constraint != null) {
                if (constraint is OccConstraintSimple) {
                    if (master)
                        lblName.Image = Properties.Resources._16_Constrain_Simple_Pos_Master__alternative;
                    else
                        lblName.Image = Properties.Resources._16_Constrain_Simple_Pos_Slave__alternative;
                } else if (constraint is OccConstraintPointOnFace) {
                    if (master)
                        lblName.Image = Properties.Resources._16_Constrain_Point_on_Face_Master__alternative;
                    else
                        lblName.Image = Properties.Resources._16_Constrain_Point_on_Face_Slave__alternative;
                }
            }
            // The id goes into Tag so the click handlers can hand it back; a Tag that is not a
            // string reaches the callbacks as null.
            Tag = id;
        }

        private void btnGotoConstraint_Click(object sender, EventArgs e) {
            if (this._relationGoTo != null)
                this._relationGoTo(Tag as string);
        }

        private void btnDeleteConstraint_Click(object sender, EventArgs e) {
            if (this._relationDeleted != null)
                this._relationDeleted(Tag as string);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Clearing the callbacks after disposal drops the row's references to whoever supplied
            // them.
            this._relationGoTo = null;
            this._relationDeleted = null;
        }

        private void InitializeComponent() {
            btnDeleteConstraint = new Primitives.StdControls.ButtonStd();
            btnGotoConstraint = new Primitives.StdControls.ButtonStd();
            lblName = new DevComponents.DotNetBar.LabelX();
            SuspendLayout();
            // btnDeleteConstraint
            btnDeleteConstraint.AccessibleRole = AccessibleRole.PushButton;
            btnDeleteConstraint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDeleteConstraint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnDeleteConstraint.Image = Properties.Resources._16_Delete;
            btnDeleteConstraint.Location = new Point(135, 3);
            btnDeleteConstraint.Name = "btnDeleteConstraint";
            btnDeleteConstraint.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            btnDeleteConstraint.Size = new Size(24, 21);
            btnDeleteConstraint.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnDeleteConstraint.SymbolSize = 11F;
            btnDeleteConstraint.TabIndex = 6;
            btnDeleteConstraint.Tooltip = "Select";
            btnDeleteConstraint.Click += new EventHandler(btnDeleteConstraint_Click);
            // btnGotoConstraint
            btnGotoConstraint.AccessibleRole = AccessibleRole.PushButton;
            btnGotoConstraint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnGotoConstraint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnGotoConstraint.Image = Properties.Resources._16_Edit_Constraint__alternative;
            btnGotoConstraint.Location = new Point(110, 3);
            btnGotoConstraint.Name = "btnGotoConstraint";
            btnGotoConstraint.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            btnGotoConstraint.Size = new Size(24, 21);
            btnGotoConstraint.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnGotoConstraint.SymbolSize = 11F;
            btnGotoConstraint.TabIndex = 5;
            btnGotoConstraint.Tooltip = "Select";
            btnGotoConstraint.Click += new EventHandler(btnGotoConstraint_Click);
            // lblName
            lblName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblName.Image = Properties.Resources._16_Constrain_Simple_Pos_Slave__alternative;
            lblName.Location = new Point(3, 3);
            lblName.Name = "lblName";
            lblName.Size = new Size(107, 18);
            lblName.TabIndex = 1;
            lblName.Text = "contrainName";
            // ConstraintLineEdit
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnDeleteConstraint);
            Controls.Add(btnGotoConstraint);
            Controls.Add(lblName);
            Name = "ConstraintLineEdit";
            Size = new Size(162, 27);
            ResumeLayout(false);

        }
    }
}
