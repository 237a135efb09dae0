/*
 * Shows one structured BOM group in a dialog without changing the caller's object. The constructor
 * clones the group, sets Output on the clone, and builds a binder from the group's criterion value
 * and the cable-length mapping flag. On Load, the texts are localized, then the grid and the
 * clone's parts are handed to the binder. Window layout is restored at construction and saved on
 * close under the same key.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator.Forms.Bindings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Utils;
using C1.Win.C1FlexGrid;

namespace QUADATO.Harness.Actuator.Forms
{
    public class StructuredBOMGroupPreview : FlexForm
    {
        #region Members
        private readonly StructuredBOMGroupPreviewBinder _binder;
        private readonly StructuredBOMGroup _group;
        private System.ComponentModel.IContainer components;
        private ButtonX btnOk;
        private ButtonX btnCancel;
        private LabelStd lbExternalGroupName;
        private TextBoxStd tbExternalGroupName;
        private FlexFlexGrid fgGroups;
        #endregion

        #region Construction
        public StructuredBOMGroupPreview(StructuredBOMGroup group, bool cableLengthMapping)
        {
            _binder = new StructuredBOMGroupPreviewBinder(group.CriterionValue, cableLengthMapping);
            // Output is set on the clone rather than on the group passed in.
            _group = group.Clone();
            _group.Output = true;

            InitializeComponent();

            this.BackColor = ControlUtils.GetFormBGColor();

            // Runs after InitializeComponent so the stored layout overrides the designer values;
            // the key must match the one used in OnClosed.
            UIFormSet.LoadForm("StructuredBOMGroupPreview", this);
        }
        #endregion

        private void StructuredBOMSettings_Load(object sender, EventArgs e)
        {
            this.SetTexts();
            this.SetFlexGrid();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The OK button is the only place that sets OK. Escape goes through the zero-size
            // btnCancel, which is the form's CancelButton and returns Cancel.
            this.DialogResult = DialogResult.OK;
        }

        private void SetFlexGrid()
        {
            // The binder receives its grid before the parts list is assigned as its data source.
            _binder.Grid = fgGroups;
            _binder.DataSource = new IFlatBOMPartExportSourceList(_group.Parts);
        }

        private void SetTexts()
        {
            Text = LRS.Instance["Epis", "StructuredBOM.frmGroupPreview", "StructuredBOM.frmGroupPreview"];
            lbExternalGroupName.Text = LRS.Instance["Epis", "StructuredBOM.externalGroupName", "StructuredBOM.lbExternalGroupName"] + ":";
            btnOk.Text = LRS.Instance["OK", "OK"];
            // The text box is disabled, so this name is shown but cannot be edited.
            tbExternalGroupName.Text = _group.ExternalGroupName;
        }

        protected override void OnClosed(EventArgs e)
        {
            UIFormSet.SaveForm("StructuredBOMGroupPreview", this);
            base.OnClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StructuredBOMGroupPreview));
            this.btnOk = new ButtonX();
            this.btnCancel = new ButtonX();
            this.lbExternalGroupName = new LabelStd();
            this.tbExternalGroupName = new TextBoxStd();
            this.fgGroups = new FlexFlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.fgGroups)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnOk.Location = new System.Drawing.Point(594, 464);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 28);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(0, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(0, 0);
            this.btnCancel.TabIndex = 10;
            // 
            // lbExternalGroupName
            // 
            this.lbExternalGroupName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbExternalGroupName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbExternalGroupName.IsControlInvalid = false;
            this.lbExternalGroupName.Location = new System.Drawing.Point(12, 14);
            this.lbExternalGroupName.Name = "lbExternalMainName";
            this.lbExternalGroupName.Size = new System.Drawing.Size(150, 23);
            this.lbExternalGroupName.TabIndex = 2;
            this.lbExternalGroupName.Text = "External main name:";
            // 
            // tbExternalGroupName
            // 
            this.tbExternalGroupName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbExternalGroupName.Border.Class = "TextBoxBorder";
            this.tbExternalGroupName.Border.CornerType = eCornerType.Square;
            this.tbExternalGroupName.ButtonCustom.Tooltip = "";
            this.tbExternalGroupName.ButtonCustom2.Tooltip = "";
            this.tbExternalGroupName.Enabled = false;
            this.tbExternalGroupName.IsControlInvalid = false;
            this.tbExternalGroupName.Location = new System.Drawing.Point(168, 15);
            this.tbExternalGroupName.Name = "tbExternalMainName";
            this.tbExternalGroupName.PreventEnterBeep = true;
            this.tbExternalGroupName.Size = new System.Drawing.Size(526, 21);
            this.tbExternalGroupName.TabIndex = 3;
            // 
            // fgGroups
            // 
            this.fgGroups.AllowDeselect = true;
            this.fgGroups.AllowDragging = AllowDraggingEnum.None;
            this.fgGroups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.fgGroups.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.fgGroups.ColumnInfo = "10,1,0,0,0,90,Columns:";
            this.fgGroups.ExtendLastCol = true;
            this.fgGroups.FocusRect = FocusRectEnum.None;
            this.fgGroups.IsControlInvalid = false;
            this.fgGroups.Location = new System.Drawing.Point(12, 52);
            this.fgGroups.Name = "fgGroups";
            this.fgGroups.Rows.DefaultSize = 18;
            this.fgGroups.SelectionMode = SelectionModeEnum.ListBox;
            this.fgGroups.Size = new System.Drawing.Size(682, 394);
            this.fgGroups.StyleInfo = resources.GetString("fgGroups.StyleInfo");
            this.fgGroups.TabIndex = 9;
            // 
            // StructuredBOMGroupPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(706, 504);
            this.Controls.Add(this.fgGroups);
            this.Controls.Add(this.tbExternalGroupName);
            this.Controls.Add(this.lbExternalGroupName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(321, 543);
            this.Name = "StructuredBOMGroupPreview";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Group preview";
            this.Load += new EventHandler(this.StructuredBOMSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fgGroups)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
