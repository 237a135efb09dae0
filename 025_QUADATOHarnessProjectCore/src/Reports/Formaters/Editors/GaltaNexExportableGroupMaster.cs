/*
 * Settings dialog that adds a group-by-part-number check box to the base report settings editor.
 * Init copies the formater's GroupByPartNumber into the box, and OK writes it back. Both steps act
 * only when the formater is a ReportFormaterExportableGroupMasterBase. InitializeComponent runs in
 * each constructor, so the box exists before any of these handlers use it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.Formaters;
using QUADATO.Harness.ProjectCore.Reports.Reporters;

namespace QUADATO.Harness.ProjectCore.Reports.Formaters.Editors
{
    public class GaltaNexExportableGroupMaster : GaltaNexBase
    {
        private IContainer components;

        protected DevComponents.DotNetBar.Controls.CheckBoxX chGroupByPartNr;

        public GaltaNexExportableGroupMaster()
        {
            InitializeComponent();
        }

        public GaltaNexExportableGroupMaster(ReportFormater formater) : base(formater)
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Replaces the fixed designer caption with the localized text once the control is
            // created.
            chGroupByPartNr.Text = LRS.Instance["Report", "GroupByPartNr", "GroupByPartNr"];
        }

        public override void Init()
        {
            base.Init();
            // The as-cast yields null for other formater types, and then the box keeps its
            // designer state (unchecked).
            var formaterB = _formater as ReportFormaterExportableGroupMasterBase;
            if (formaterB != null)
            {
                chGroupByPartNr.Checked = formaterB.GroupByPartNumber;
            }
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // The base handler runs first, and the group setting is stored after it.
            base.btnOK_Click(sender, e);
            var formaterB = _formater as ReportFormaterExportableGroupMasterBase;
            if (formaterB != null)
            {
                // Comparing before assigning sets ReportUpdateRequired only on a real change, so
                // pressing OK with the box unchanged does not set the flag.
                if (formaterB.GroupByPartNumber != chGroupByPartNr.Checked)
                {
                    formaterB.ReportUpdateRequired = true;
                }
                formaterB.GroupByPartNumber = chGroupByPartNr.Checked;
            }
        }

        protected override void btnDefault_Click(object sender, EventArgs e)
        {
            base.btnDefault_Click(sender, e);
            // Only the box is reset; the formater keeps its value until OK is pressed.
            chGroupByPartNr.Checked = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chGroupByPartNr = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            this.chGroupByPartNr.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.chGroupByPartNr.AutoSize = true;
            this.chGroupByPartNr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chGroupByPartNr.Location = new System.Drawing.Point(20, 370);
            this.chGroupByPartNr.Name = "chGroupByPartNr";
            this.chGroupByPartNr.Size = new System.Drawing.Size(95, 16);
            this.chGroupByPartNr.TabIndex = 8;
            this.chGroupByPartNr.Text = "GroupByPartNr";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 462);
            this.Controls.Add(this.chGroupByPartNr);
            this.helpProvider1.SetHelpKeyword(this, "REP_Report_Settings.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "REP_Report_Settings.htm");
            this.Name = "EdHarnesses";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "Report settings";
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.chGroupByPartNr, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
