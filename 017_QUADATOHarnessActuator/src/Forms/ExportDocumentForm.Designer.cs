namespace QUADATO.Harness.Actuator.Forms
{
  partial class ExportDocumentForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private QUADATO.Harness.Primitives.StdControls.LabelStd lblProject;
    private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtProject;
    private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpProject;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkCheckUncheckSelected;
    private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid gridDocuments;
    private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkDoNowShowAgain;
    private QUADATO.Harness.Primitives.StdControls.ButtonStd btnOK;
    private QUADATO.Harness.Primitives.StdControls.ButtonStd btnCancel;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDocumentForm));
      this.lblProject = new QUADATO.Harness.Primitives.StdControls.LabelStd();
      this.txtProject = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
      this.grpProject = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
      this.gridDocuments = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
      this.chkCheckUncheckSelected = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.chkDoNowShowAgain = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
      this.btnOK = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
      this.btnCancel = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
      this.grpProject.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblProject
      // 
      this.lblProject.AutoSize = true;
      this.lblProject.Location = new System.Drawing.Point(18, 18);
      this.lblProject.Name = "lblProject";
      this.lblProject.Size = new System.Drawing.Size(40, 13);
      this.lblProject.TabIndex = 0;
      this.lblProject.Tag = "";
      // 
      // txtProject
      // 
      this.txtProject.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.txtProject.Location = new System.Drawing.Point(61, 18);
      this.txtProject.Name = "txtProject";
      this.txtProject.Enabled = false;
      this.txtProject.Size = new System.Drawing.Size(480, 20);
      this.txtProject.TabIndex = 1;
      // 
      // grpProject
      // 
      this.grpProject.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.grpProject.Controls.Add(this.chkCheckUncheckSelected);
      this.grpProject.Controls.Add(this.gridDocuments);
      this.grpProject.Location = new System.Drawing.Point(21, 41);
      this.grpProject.Name = "grpProject";
      this.grpProject.Size = new System.Drawing.Size(520, 387);
      this.grpProject.TabIndex = 2;
      this.grpProject.TabStop = false;
      // 
      // gridDocuments
      // 
      this.gridDocuments.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.gridDocuments.Location = new System.Drawing.Point(7, 20);
      this.gridDocuments.Name = "gridDocuments";
      this.gridDocuments.Size = new System.Drawing.Size(507, 334);
      this.gridDocuments.TabIndex = 0;
      this.gridDocuments.SelChange += new System.EventHandler(this.gridDocuments_SelChange);
      // 
      // chkCheckUncheckSelected
      // 
      this.chkCheckUncheckSelected.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.chkCheckUncheckSelected.AutoSize = true;
      this.chkCheckUncheckSelected.Location = new System.Drawing.Point(359, 362);
      this.chkCheckUncheckSelected.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
      this.chkCheckUncheckSelected.Name = "chkCheckUncheckSelected";
      this.chkCheckUncheckSelected.Size = new System.Drawing.Size(155, 17);
      this.chkCheckUncheckSelected.TabIndex = 1;
      this.chkCheckUncheckSelected.CheckedChanged += new System.EventHandler(this.chkCheckUncheckSelected_CheckChanged);
      // 
      // chkDoNowShowAgain
      // 
      this.chkDoNowShowAgain.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkDoNowShowAgain.AutoSize = true;
      this.chkDoNowShowAgain.Location = new System.Drawing.Point(21, 438);
      this.chkDoNowShowAgain.Name = "chkDoNowShowAgain";
      this.chkDoNowShowAgain.Size = new System.Drawing.Size(115, 17);
      this.chkDoNowShowAgain.TabIndex = 3;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.Location = new System.Drawing.Point(378, 434);
      this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 4;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.Location = new System.Drawing.Point(466, 434);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // Form1
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(559, 474);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.chkDoNowShowAgain);
      this.Controls.Add(this.grpProject);
      this.Controls.Add(this.txtProject);
      this.Controls.Add(this.lblProject);
      this.Name = "Form1";
      this.grpProject.ResumeLayout(false);
      this.grpProject.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
      this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
      this.MinimumSize = this.Size;

    }

    #endregion
  }
}
