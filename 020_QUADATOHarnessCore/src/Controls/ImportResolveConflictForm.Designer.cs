using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Core.Controls
{
   partial class ImportResolveConflictForm
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Button btnMerge;
      private System.Windows.Forms.Button btnOverwrite;
      private System.Windows.Forms.Button btnKeepBoth;
      private System.Windows.Forms.Button btnSkip;
      private System.Windows.Forms.CheckBox cbUseForAll;
      private System.Windows.Forms.Label lblMessage;
      private System.Windows.Forms.Panel panel1;
      private LangRes langRes1;

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.btnMerge = new System.Windows.Forms.Button();
         this.btnOverwrite = new System.Windows.Forms.Button();
         this.btnKeepBoth = new System.Windows.Forms.Button();
         this.btnSkip = new System.Windows.Forms.Button();
         this.cbUseForAll = new System.Windows.Forms.CheckBox();
         this.lblMessage = new System.Windows.Forms.Label();
         this.panel1 = new System.Windows.Forms.Panel();
         this.langRes1 = new LangRes(this.components);
         this.panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
         this.SuspendLayout();
         // 
         // btnMerge
         // 
         this.btnMerge.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
         this.btnMerge.Enabled = false;
         this.btnMerge.Location = new System.Drawing.Point(12, 141);
         this.langRes1.SetLRSable(this.btnMerge, LRSOption.Translate);
         this.btnMerge.Name = "btnMerge";
         this.btnMerge.Size = new System.Drawing.Size(110, 26);
         this.btnMerge.TabIndex = 0;
         this.btnMerge.Text = "Merge";
         this.btnMerge.UseVisualStyleBackColor = true;
         this.btnMerge.Click += new System.EventHandler(this.ButtonClicked);
         // 
         // btnOverwrite
         // 
         this.btnOverwrite.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
         this.btnOverwrite.Enabled = false;
         this.btnOverwrite.Location = new System.Drawing.Point(128, 141);
         this.langRes1.SetLRSable(this.btnOverwrite, LRSOption.Translate);
         this.btnOverwrite.Name = "btnOverwrite";
         this.btnOverwrite.Size = new System.Drawing.Size(110, 26);
         this.btnOverwrite.TabIndex = 1;
         this.btnOverwrite.Text = "Overwrite";
         this.btnOverwrite.UseVisualStyleBackColor = true;
         this.btnOverwrite.Click += new System.EventHandler(this.ButtonClicked);
         // 
         // btnKeepBoth
         // 
         this.btnKeepBoth.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
         this.btnKeepBoth.Enabled = false;
         this.btnKeepBoth.Location = new System.Drawing.Point(244, 141);
         this.langRes1.SetLRSable(this.btnKeepBoth, LRSOption.Translate);
         this.btnKeepBoth.Name = "btnKeepBoth";
         this.btnKeepBoth.Size = new System.Drawing.Size(110, 26);
         this.btnKeepBoth.TabIndex = 2;
         this.btnKeepBoth.Text = "Keep both";
         this.btnKeepBoth.UseVisualStyleBackColor = true;
         this.btnKeepBoth.Click += new System.EventHandler(this.ButtonClicked);
         // 
         // btnSkip
         // 
         this.btnSkip.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
         this.btnSkip.Enabled = false;
         this.btnSkip.Location = new System.Drawing.Point(360, 141);
         this.langRes1.SetLRSable(this.btnSkip, LRSOption.Translate);
         this.btnSkip.Name = "btnSkip";
         this.btnSkip.Size = new System.Drawing.Size(110, 26);
         this.btnSkip.TabIndex = 3;
         this.btnSkip.Text = "Skip";
         this.btnSkip.UseVisualStyleBackColor = true;
         this.btnSkip.Click += new System.EventHandler(this.ButtonClicked);
         // 
         // cbUseForAll
         // 
         this.cbUseForAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
         this.cbUseForAll.AutoSize = true;
         this.cbUseForAll.Location = new System.Drawing.Point(12, 177);
         this.langRes1.SetLRSable(this.cbUseForAll, LRSOption.Translate);
         this.cbUseForAll.Name = "cbUseForAll";
         this.cbUseForAll.Size = new System.Drawing.Size(255, 17);
         this.cbUseForAll.TabIndex = 5;
         this.cbUseForAll.Text = "Use this resolution for for all subsequent conflicts";
         this.cbUseForAll.UseVisualStyleBackColor = true;
         // 
         // lblMessage
         // 
         this.lblMessage.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.lblMessage.Location = new System.Drawing.Point(108, 0);
         this.langRes1.SetLRSable(this.lblMessage, LRSOption.Ignore);
         this.lblMessage.Name = "lblMessage";
         this.lblMessage.Size = new System.Drawing.Size(342, 122);
         this.lblMessage.TabIndex = 7;
         this.lblMessage.Text = "What do you want to do?";
         this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // panel1
         // 
         this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.panel1.Controls.Add(this.lblMessage);
         this.panel1.Location = new System.Drawing.Point(0, 0);
         this.langRes1.SetLRSable(this.panel1, LRSOption.Ignore);
         this.panel1.Margin = new System.Windows.Forms.Padding(0);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(479, 122);
         this.panel1.TabIndex = 8;
         // 
         // langRes1
         // 
         this.langRes1.ControlClass = "ImportResolveConflictForm";
         this.langRes1.Namespace = "Library";
         this.langRes1.Parent = this;
         // 
         // ImportResolveConflictForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(479, 207);
         this.Controls.Add(this.panel1);
         this.Controls.Add(this.cbUseForAll);
         this.Controls.Add(this.btnMerge);
         this.Controls.Add(this.btnOverwrite);
         this.Controls.Add(this.btnKeepBoth);
         this.Controls.Add(this.btnSkip);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.langRes1.SetLRSable(this, LRSOption.Default);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ImportResolveConflictForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Part conflict";
         this.panel1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
