using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.AppCore.Controls
{
	partial class mainUI_page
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
            this.cell1 = new DevComponents.AdvTree.Cell();
            this.navigator = new DevComponents.DotNetBar.NavigationPane();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tsDocs = new DevComponents.DotNetBar.TabStrip();
            this.pnlDoc = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // cell1
            // 
            this.cell1.Name = "cell1";
            this.cell1.StyleMouseOver = null;
            this.cell1.Text = "500";
            // 
            // navigator
            // 
            this.navigator.AntiAlias = true;
            this.navigator.CanCollapse = true;
            this.navigator.ConfigureItemVisible = false;
            this.navigator.Dock = System.Windows.Forms.DockStyle.Left;
            this.navigator.ItemPaddingBottom = 2;
            this.navigator.ItemPaddingTop = 2;
            this.navigator.Location = new System.Drawing.Point(0, 0);
            this.navigator.Name = "navigator";
            this.navigator.NavigationBarHeight = 38;
            this.navigator.Padding = new System.Windows.Forms.Padding(1);
            this.navigator.Size = new System.Drawing.Size(215, 472);
            this.navigator.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.navigator.TabIndex = 0;
            // 
            // 
            // 
            this.navigator.TitlePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.navigator.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.navigator.TitlePanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.navigator.TitlePanel.Location = new System.Drawing.Point(1, 1);
            this.navigator.TitlePanel.Name = "panelTitle";
            this.navigator.TitlePanel.ShowFocusRectangle = true;
            this.navigator.TitlePanel.Size = new System.Drawing.Size(213, 24);
            // 
            // 
            // 
            this.navigator.TitlePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.navigator.TitlePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.navigator.TitlePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.navigator.TitlePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.navigator.TitlePanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.navigator.TitlePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.navigator.TitlePanel.Style.GradientAngle = 90;
            this.navigator.TitlePanel.Style.MarginLeft = 4;
            this.navigator.TitlePanel.TabIndex = 0;
            this.navigator.TitlePanel.Text = "buttonItem2";
            this.navigator.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.navigator_ExpandedChanged);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Window;
            this.splitter1.Location = new System.Drawing.Point(215, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(2, 472);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoving += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoving);
            // 
            // tsDocs
            // 
            this.tsDocs.AutoSelectAttachedControl = true;
            this.tsDocs.CanReorderTabs = false;
            this.tsDocs.CloseButtonVisible = true;
            this.tsDocs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsDocs.Location = new System.Drawing.Point(217, 0);
            this.tsDocs.Name = "tsDocs";
            this.tsDocs.SelectedTab = null;
            this.tsDocs.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tsDocs.Size = new System.Drawing.Size(384, 25);
            this.tsDocs.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Dock;
            this.tsDocs.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsDocs.TabIndex = 1;
            this.tsDocs.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsDocs.Text = "tabStrip1";
            // 
            // pnlDoc
            // 
            this.pnlDoc.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDoc.BackgroundImage = global::QUADATO.Harness.AppCore.Properties.Resources._03_welcome_logo;
            this.pnlDoc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDoc.Location = new System.Drawing.Point(217, 25);
            this.pnlDoc.Name = "pnlDoc";
            this.pnlDoc.Size = new System.Drawing.Size(384, 447);
            this.pnlDoc.TabIndex = 2;
            // 
            // mainUI_page
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDoc);
            this.Controls.Add(this.tsDocs);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.navigator);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "mainUI_page";
            this.Size = new System.Drawing.Size(601, 472);
            this.ResumeLayout(false);

        }

		#endregion

		private Cell cell1;
		public NavigationPane navigator;
		public System.Windows.Forms.Panel pnlDoc;
		public TabStrip tsDocs;
		internal System.Windows.Forms.Splitter splitter1;
	}

}
