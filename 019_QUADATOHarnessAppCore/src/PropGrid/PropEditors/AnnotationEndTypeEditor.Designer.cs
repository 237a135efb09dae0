namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	partial class AnnotationEndTypeEditor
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
            this.cmbEndType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.peEndSize = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "RasterLabelTypeEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // cmbEndType
            // 
            this.cmbEndType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbEndType.DisplayMember = "Text";
            this.cmbEndType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbEndType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEndType.FormattingEnabled = true;
            this.cmbEndType.ItemHeight = 14;
            this.cmbEndType.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.cmbEndType, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cmbEndType.Name = "cmbEndType";
            this.cmbEndType.Size = new System.Drawing.Size(116, 20);
            this.cmbEndType.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.cmbEndType.TabIndex = 5;
            this.cmbEndType.SelectedIndexChanged += new System.EventHandler(this.cmbFrameType_SelectedIndexChanged);
            // 
            // peEndSize
            // 
            this.peEndSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.peEndSize.ForeColor = System.Drawing.Color.Black;
            this.peEndSize.Location = new System.Drawing.Point(0, 24);
            this.langRes1.SetLRSable(this.peEndSize, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.peEndSize.MultiLine = false;
            this.peEndSize.Name = "peEndSize";
            this.peEndSize.ReadOnly = false;
            this.peEndSize.Size = new System.Drawing.Size(116, 20);
            this.peEndSize.TabIndex = 6;
            this.peEndSize.Tag = "@nolrs";
            this.peEndSize.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
            this.peEndSize.ValueChanged += new System.EventHandler(this.peEndSize_ValueChanged);
            // 
            // AnnotationEndTypeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.peEndSize);
            this.Controls.Add(this.cmbEndType);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfOnly);
            this.Name = "AnnotationEndTypeEditor";
            this.Size = new System.Drawing.Size(117, 45);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbEndType;
        private QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit peEndSize;


    }
}
