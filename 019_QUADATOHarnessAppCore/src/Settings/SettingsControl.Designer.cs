namespace QUADATO.Harness.AppCore.Settings
{
	partial class SettingsControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new CategorySettingsView();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			this.splitContainer1.Size = new System.Drawing.Size(418, 383);
			this.splitContainer1.SplitterDistance = 139;
			this.splitContainer1.TabIndex = 0;
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.BackColor = System.Drawing.SystemColors.Window;
			this.treeView1.BackgroundStyle.Class = "TreeBorderKey";
			this.treeView1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.DragDropEnabled = false;
			this.treeView1.DragDropNodeCopyEnabled = false;
			this.treeView1.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
			this.treeView1.FullRowSelect = false;
			this.treeView1.HotTracking = true;
			this.treeView1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.NodeSpacing = 1;
			this.treeView1.PathSeparator = ";";
			this.treeView1.SelectionFocusAware = false;
			this.treeView1.ShowImages = false;
			this.treeView1.Size = new System.Drawing.Size(139, 383);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.treeView1_AfterNodeSelect);
			// 
			// SettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "SettingsControl";
			this.Size = new System.Drawing.Size(418, 383);
			this.splitContainer1.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.SplitContainer splitContainer1;
		public CategorySettingsView treeView1;
	}
}
