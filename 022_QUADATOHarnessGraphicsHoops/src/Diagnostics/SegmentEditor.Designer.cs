namespace QUADATO.Harness.Graphics.Hoops.Diagnostics
{
   partial class SegmentEditor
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
            this.tbSegmentId = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblNetValue = new System.Windows.Forms.Label();
            this.tbVisibility = new System.Windows.Forms.TextBox();
            this.lblVisibility = new System.Windows.Forms.LinkLabel();
            this.tbRenderingOptions = new System.Windows.Forms.TextBox();
            this.lblRenderingOptions = new System.Windows.Forms.LinkLabel();
            this.tbHeuristics = new System.Windows.Forms.TextBox();
            this.lblHeuristics = new System.Windows.Forms.LinkLabel();
            this.lblColor = new System.Windows.Forms.LinkLabel();
            this.tbSegmentPath = new System.Windows.Forms.TextBox();
            this.lblSegmentId = new System.Windows.Forms.Label();
            this.lblSegmentPath = new System.Windows.Forms.Label();
            this.tbColor = new System.Windows.Forms.TextBox();
            this.tbNetValue = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSegmentId
            // 
            this.tbSegmentId.BackColor = System.Drawing.SystemColors.Window;
            this.tbSegmentId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSegmentId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSegmentId.Location = new System.Drawing.Point(109, 3);
            this.tbSegmentId.Name = "tbSegmentId";
            this.tbSegmentId.Size = new System.Drawing.Size(533, 13);
            this.tbSegmentId.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblNetValue, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tbVisibility, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblVisibility, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.tbRenderingOptions, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblRenderingOptions, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbHeuristics, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHeuristics, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblColor, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbSegmentPath, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSegmentId, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbSegmentId, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSegmentPath, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbColor, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbNetValue, 1, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(645, 582);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // lblNetValue
            // 
            this.lblNetValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetValue.Location = new System.Drawing.Point(3, 412);
            this.lblNetValue.Name = "lblNetValue";
            this.lblNetValue.Size = new System.Drawing.Size(100, 170);
            this.lblNetValue.TabIndex = 13;
            this.lblNetValue.TabStop = true;
            this.lblNetValue.Text = "Net Value";
            // 
            // tbVisibility
            // 
            this.tbVisibility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbVisibility.Location = new System.Drawing.Point(109, 325);
            this.tbVisibility.Multiline = true;
            this.tbVisibility.Name = "tbVisibility";
            this.tbVisibility.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbVisibility.Size = new System.Drawing.Size(533, 84);
            this.tbVisibility.TabIndex = 11;
            // 
            // lblVisibility
            // 
            this.lblVisibility.Location = new System.Drawing.Point(3, 322);
            this.lblVisibility.Name = "lblVisibility";
            this.lblVisibility.Size = new System.Drawing.Size(100, 23);
            this.lblVisibility.TabIndex = 10;
            this.lblVisibility.TabStop = true;
            this.lblVisibility.Text = "Visibility";
            this.lblVisibility.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVisibility.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblVisibility_LinkClicked);
            // 
            // tbRenderingOptions
            // 
            this.tbRenderingOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbRenderingOptions.Location = new System.Drawing.Point(109, 235);
            this.tbRenderingOptions.Multiline = true;
            this.tbRenderingOptions.Name = "tbRenderingOptions";
            this.tbRenderingOptions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbRenderingOptions.Size = new System.Drawing.Size(533, 84);
            this.tbRenderingOptions.TabIndex = 9;
            // 
            // lblRenderingOptions
            // 
            this.lblRenderingOptions.Location = new System.Drawing.Point(3, 232);
            this.lblRenderingOptions.Name = "lblRenderingOptions";
            this.lblRenderingOptions.Size = new System.Drawing.Size(100, 23);
            this.lblRenderingOptions.TabIndex = 8;
            this.lblRenderingOptions.TabStop = true;
            this.lblRenderingOptions.Text = "Rendering Options";
            this.lblRenderingOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRenderingOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblRenderingOptions_LinkClicked);
            // 
            // tbHeuristics
            // 
            this.tbHeuristics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbHeuristics.Location = new System.Drawing.Point(109, 145);
            this.tbHeuristics.Multiline = true;
            this.tbHeuristics.Name = "tbHeuristics";
            this.tbHeuristics.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbHeuristics.Size = new System.Drawing.Size(533, 84);
            this.tbHeuristics.TabIndex = 7;
            // 
            // lblHeuristics
            // 
            this.lblHeuristics.Location = new System.Drawing.Point(3, 142);
            this.lblHeuristics.Name = "lblHeuristics";
            this.lblHeuristics.Size = new System.Drawing.Size(100, 23);
            this.lblHeuristics.TabIndex = 6;
            this.lblHeuristics.TabStop = true;
            this.lblHeuristics.Text = "Heuristics";
            this.lblHeuristics.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHeuristics.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblHeuristics_LinkClicked);
            // 
            // lblColor
            // 
            this.lblColor.Location = new System.Drawing.Point(3, 52);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(100, 23);
            this.lblColor.TabIndex = 4;
            this.lblColor.TabStop = true;
            this.lblColor.Text = "Color";
            this.lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblColor_LinkClicked);
            // 
            // tbSegmentPath
            // 
            this.tbSegmentPath.BackColor = System.Drawing.SystemColors.Window;
            this.tbSegmentPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSegmentPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSegmentPath.Location = new System.Drawing.Point(109, 29);
            this.tbSegmentPath.Name = "tbSegmentPath";
            this.tbSegmentPath.Size = new System.Drawing.Size(533, 13);
            this.tbSegmentPath.TabIndex = 3;
            // 
            // lblSegmentId
            // 
            this.lblSegmentId.Location = new System.Drawing.Point(3, 0);
            this.lblSegmentId.Name = "lblSegmentId";
            this.lblSegmentId.Size = new System.Drawing.Size(100, 23);
            this.lblSegmentId.TabIndex = 1;
            this.lblSegmentId.TabStop = true;
            this.lblSegmentId.Text = "Segment ID";
            this.lblSegmentId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSegmentPath
            // 
            this.lblSegmentPath.Location = new System.Drawing.Point(3, 26);
            this.lblSegmentPath.Name = "lblSegmentPath";
            this.lblSegmentPath.Size = new System.Drawing.Size(100, 23);
            this.lblSegmentPath.TabIndex = 2;
            this.lblSegmentPath.TabStop = true;
            this.lblSegmentPath.Text = "Path";
            this.lblSegmentPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbColor
            // 
            this.tbColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbColor.Location = new System.Drawing.Point(109, 55);
            this.tbColor.Multiline = true;
            this.tbColor.Name = "tbColor";
            this.tbColor.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbColor.Size = new System.Drawing.Size(533, 84);
            this.tbColor.TabIndex = 5;
            // 
            // tbNetValue
            // 
            this.tbNetValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbNetValue.Location = new System.Drawing.Point(109, 415);
            this.tbNetValue.Multiline = true;
            this.tbNetValue.Name = "tbNetValue";
            this.tbNetValue.ReadOnly = true;
            this.tbNetValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNetValue.Size = new System.Drawing.Size(533, 164);
            this.tbNetValue.TabIndex = 12;
            // 
            // SegmentEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SegmentEditor";
            this.Size = new System.Drawing.Size(645, 582);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

      }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblSegmentId;
        private System.Windows.Forms.Label lblSegmentPath;
        private System.Windows.Forms.LinkLabel lblColor;
        private System.Windows.Forms.LinkLabel lblHeuristics;
        private System.Windows.Forms.LinkLabel lblVisibility;
        private System.Windows.Forms.LinkLabel lblRenderingOptions;
        private System.Windows.Forms.Label lblNetValue;
        private System.Windows.Forms.TextBox tbSegmentId;
        private System.Windows.Forms.TextBox tbSegmentPath;
        private System.Windows.Forms.TextBox tbColor;
        private System.Windows.Forms.TextBox tbHeuristics;
        private System.Windows.Forms.TextBox tbRenderingOptions;
        private System.Windows.Forms.TextBox tbVisibility;
        private System.Windows.Forms.TextBox tbNetValue;
   }
}
