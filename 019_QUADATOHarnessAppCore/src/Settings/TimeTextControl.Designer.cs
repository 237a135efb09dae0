namespace QUADATO.Harness.AppCore.Settings
{
	partial class TimeTextControl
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
			this.txtBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.SuspendLayout();
			// 
			// txtBox
			// 
			this.txtBox.Border.Class = "TextBoxBorder";
			this.txtBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtBox.Location = new System.Drawing.Point(0, 0);
			this.txtBox.Name = "txtBox";
			this.txtBox.Size = new System.Drawing.Size(353, 20);
			this.txtBox.TabIndex = 0;
			this.txtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.txtBox.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// TimeTextControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtBox);
			this.Name = "TimeTextControl";
			this.Size = new System.Drawing.Size(353, 22);
			this.ResumeLayout(false);

		}

		#endregion

		private DevComponents.DotNetBar.Controls.TextBoxX txtBox;
	}
}
