namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	partial class AnnotationFrameTypeEditor
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.chkVisible = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.cmbFrameType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "RasterLabelTypeEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // chkVisible
            // 
            this.chkVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkVisible.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkVisible.FocusCuesEnabled = false;
            this.chkVisible.IsControlInvalid = false;
            this.chkVisible.Location = new System.Drawing.Point(0, 24);
            this.langRes1.SetLRSable(this.chkVisible, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfOnly);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.Size = new System.Drawing.Size(114, 21);
            this.chkVisible.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.chkVisible.TabIndex = 4;
            this.chkVisible.Text = "Visible";
            this.chkVisible.CheckedChanged += new System.EventHandler(this.chkVisible_CheckedChanged);
            // 
            // cmbFrameType
            // 
            this.cmbFrameType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFrameType.DisplayMember = "Text";
            this.cmbFrameType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFrameType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrameType.FormattingEnabled = true;
            this.cmbFrameType.ItemHeight = 14;
            this.cmbFrameType.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.cmbFrameType, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cmbFrameType.Name = "cmbFrameType";
            this.cmbFrameType.Size = new System.Drawing.Size(116, 20);
            this.cmbFrameType.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.cmbFrameType.TabIndex = 5;
            this.cmbFrameType.SelectedIndexChanged += new System.EventHandler(this.cmbFrameType_SelectedIndexChanged);
            // 
            // AnnotationFrameTypeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbFrameType);
            this.Controls.Add(this.chkVisible);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfOnly);
            this.Name = "AnnotationFrameTypeEditor";
            this.Size = new System.Drawing.Size(117, 49);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbFrameType;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkVisible;


    }
}
