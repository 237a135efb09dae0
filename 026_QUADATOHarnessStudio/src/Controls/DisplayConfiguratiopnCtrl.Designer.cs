using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Studio.Controls
{
    partial class DisplayConfiguratiopnCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayConfiguratiopnCtrl));
            this.propGridPanel = new System.Windows.Forms.Panel();
            this.propGrid = new QUADATO.Harness.AppCore.PropGrid.PropGrid();
            this.imlTreeView = new System.Windows.Forms.ImageList(this.components);
            this.itemsTreeView = new QUADATO.Harness.Studio.Controls.NailboardStyleTreeView();
            this.propGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsTreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // propGridPanel
            // 
            this.propGridPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.propGridPanel.AutoScroll = true;
            this.propGridPanel.Controls.Add(this.propGrid);
            this.propGridPanel.Location = new System.Drawing.Point(304, 8);
            this.propGridPanel.Name = "propGridPanel";
            this.propGridPanel.Size = new System.Drawing.Size(369, 428);
            this.propGridPanel.TabIndex = 2;
            // 
            // propGrid
            // 
            this.propGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.propGrid.CommandType = null;
            this.propGrid.iHeight = 0;
            this.propGrid.Location = new System.Drawing.Point(0, 0);
            this.propGrid.Name = "propGrid";
            this.propGrid.Size = new System.Drawing.Size(369, 285);
            this.propGrid.TabIndex = 1;
            this.propGrid.Text = "propGrid1";
            this.propGrid.UseHeader = true;
            this.propGrid.UvpContexts = null;
            // 
            // imlTreeView
            // 
            this.imlTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imlTreeView.ImageSize = new System.Drawing.Size(16, 16);
            this.imlTreeView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // itemsTreeView
            // 
            this.itemsTreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.itemsTreeView.AllowDrop = true;
            this.itemsTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.itemsTreeView.BackColor = System.Drawing.SystemColors.Window;
            this.itemsTreeView.BackgroundStyle.Class = "TreeBorderKey";
            this.itemsTreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemsTreeView.DragDropEnabled = false;
            this.itemsTreeView.DragDropNodeCopyEnabled = false;
            this.itemsTreeView.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.itemsTreeView.HotTracking = true;
            this.itemsTreeView.ImageList = this.imlTreeView;
            this.itemsTreeView.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemsTreeView.Location = new System.Drawing.Point(8, 8);
            this.itemsTreeView.Name = "itemsTreeView";
            this.itemsTreeView.NodeSpacing = 1;
            this.itemsTreeView.SelectionFocusAware = false;
            this.itemsTreeView.ShowImages = false;
            this.itemsTreeView.Size = new System.Drawing.Size(288, 428);
            this.itemsTreeView.TabIndex = 0;
            this.itemsTreeView.Text = "nailboardStyleTreeView1";
            this.itemsTreeView.TreeviewExpansionDictionary = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("itemsTreeView.TreeviewExpansionDict")));
            this.itemsTreeView.SelectedIndexChanged += new System.EventHandler(this.itemsTreeView_SelectedIndexChanged);
            // 
            // DisplayConfiguratiopnCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.propGridPanel);
            this.Controls.Add(this.itemsTreeView);
            this.Name = "NailboardStyleCtrl";
            this.Size = new System.Drawing.Size(680, 445);
            this.propGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemsTreeView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected NailboardStyleTreeView itemsTreeView;
        protected QUADATO.Harness.AppCore.PropGrid.PropGrid propGrid;
        protected System.Windows.Forms.Panel propGridPanel;
        protected System.Windows.Forms.ImageList imlTreeView;

    }
}
