namespace QUADATO.Harness.AppCore.FormsDebug
{
    partial class EndingInfoView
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
            this.lblEndPoint = new System.Windows.Forms.Label();
            this.lblPin = new System.Windows.Forms.Label();
            this.lblNode = new System.Windows.Forms.Label();
            this.layout = new System.Windows.Forms.FlowLayoutPanel();
            this.layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEndPoint
            // 
            this.lblEndPoint.AutoSize = true;
            this.lblEndPoint.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblEndPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEndPoint.Location = new System.Drawing.Point(3, 3);
            this.lblEndPoint.Margin = new System.Windows.Forms.Padding(3);
            this.lblEndPoint.Name = "lblEndPoint";
            this.lblEndPoint.Size = new System.Drawing.Size(35, 13);
            this.lblEndPoint.TabIndex = 0;
            this.lblEndPoint.Text = "label1";
            this.lblEndPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEndPoint.Click += new System.EventHandler(this.label_Click);
            this.lblEndPoint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_Hover);
            // 
            // lblPin
            // 
            this.lblPin.AutoSize = true;
            this.lblPin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPin.Location = new System.Drawing.Point(3, 22);
            this.lblPin.Margin = new System.Windows.Forms.Padding(3);
            this.lblPin.Name = "lblPin";
            this.lblPin.Size = new System.Drawing.Size(35, 13);
            this.lblPin.TabIndex = 1;
            this.lblPin.Text = "label2";
            this.lblPin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPin.Click += new System.EventHandler(this.label_Click);
            this.lblPin.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_Hover);
            // 
            // lblNode
            // 
            this.lblNode.AutoSize = true;
            this.lblNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNode.Location = new System.Drawing.Point(3, 41);
            this.lblNode.Margin = new System.Windows.Forms.Padding(3);
            this.lblNode.Name = "lblNode";
            this.lblNode.Size = new System.Drawing.Size(35, 13);
            this.lblNode.TabIndex = 2;
            this.lblNode.Text = "label3";
            this.lblNode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNode.Click += new System.EventHandler(this.label_Click);
            this.lblNode.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_Hover);
            // 
            // layout
            // 
            this.layout.Controls.Add(this.lblEndPoint);
            this.layout.Controls.Add(this.lblPin);
            this.layout.Controls.Add(this.lblNode);
            this.layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.layout.Location = new System.Drawing.Point(0, 0);
            this.layout.Name = "layout";
            this.layout.Size = new System.Drawing.Size(273, 63);
            this.layout.TabIndex = 3;
            // 
            // EndingInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.layout);
            this.Name = "EndingInfoView";
            this.Size = new System.Drawing.Size(273, 63);
            this.layout.ResumeLayout(false);
            this.layout.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblEndPoint;
        private System.Windows.Forms.Label lblPin;
        private System.Windows.Forms.Label lblNode;
        private System.Windows.Forms.FlowLayoutPanel layout;
    }
}
