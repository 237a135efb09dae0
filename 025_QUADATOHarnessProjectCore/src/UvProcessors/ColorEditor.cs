/*
 * A small color chooser made of a label and a flat button whose background color holds the value.
 * Clicking the button opens a ColorDialog seeded with that color. Only when the dialog returns OK
 * with a different color is the button recolored and SelectedColorChanged raised. SetColor changes
 * the value without raising the event, and both color properties read back from the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.UvProcessors {
	internal class ColorEditor : UserControl {
		public event EventHandler SelectedColorChanged;

		public ColorEditor() {
			this.InitializeComponent();
			this._defaultCursor = null;
			// The hover handlers show a hand cursor over the button and switch back to the default
			// cursor on leaving.
			this._butColor.MouseEnter += new EventHandler(this._butColor_MouseEnter);
			this._butColor.MouseLeave += new EventHandler(this._butColor_MouseLeave);
			this._butColor.MouseClick += new MouseEventHandler(this._butColor_MouseClick);
		}

		/// <summary>
		/// Sets the color without raising SelectedColorChanged, unlike a change made through the
		/// dialog. It always returns true.
		/// </summary>
		public Boolean SetColor(Color Color) {
			this._butColor.BackColor = Color;
			return true;
		}

		protected void OnSelectedColorChanged(EventArgs Args) {
			// The delegate is copied to a local first, so that a handler removed between the null
			// check and the call cannot cause a call on null.
			EventHandler SelColorChanged = this.SelectedColorChanged;
			if (SelColorChanged != null) {
				SelColorChanged(this, Args);
			}
		}

		#region Properties

		public Color SelectedColor {
			get {
				return this._butColor.BackColor;
			}
		}

		/// <summary>
		/// Builds a new FlexColor from the button color on every read.
		/// </summary>
		public FlexColor SelectedFlexColor {
			get {
				return new FlexColor(this._butColor.BackColor);
			}
		}

		#endregion

		#region Events
		private void _butColor_MouseClick(Object sender, MouseEventArgs e) {
			ColorDialog ColorDialog = new ColorDialog();
			Color oldColor = this._butColor.BackColor;
			ColorDialog.Color = this._butColor.BackColor;

			if (ColorDialog.ShowDialog() == DialogResult.OK) {
				// If the dialog is cancelled or returns the same color, the button is left
				// unchanged and no event is raised.
				if (oldColor != ColorDialog.Color) {
					this._butColor.BackColor = ColorDialog.Color;
					OnSelectedColorChanged(new EventArgs());
				}
			}
		}

		private void _butColor_MouseLeave(Object sender, EventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void _butColor_MouseEnter(Object sender, EventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;
		}
		#endregion

		protected Cursor _defaultCursor;

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(Boolean disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this._lblHeader = new System.Windows.Forms.Label();
			this._butColor = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lblHeader
			// 
			this._lblHeader.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblHeader.AutoSize = true;
			this._lblHeader.Location = new System.Drawing.Point(3, 9);
			this._lblHeader.Name = "_lblHeader";
			this._lblHeader.Size = new System.Drawing.Size(31, 13);
			this._lblHeader.TabIndex = 0;
			this._lblHeader.Text = "Color";
			// 
			// _butColor
			// 
			this._butColor.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this._butColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._butColor.Location = new System.Drawing.Point(124, 4);
			this._butColor.Margin = new System.Windows.Forms.Padding(1);
			this._butColor.Name = "_butColor";
			this._butColor.Size = new System.Drawing.Size(23, 23);
			this._butColor.TabIndex = 1;
			this._butColor.UseVisualStyleBackColor = true;
			// 
			// ColorEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._butColor);
			this.Controls.Add(this._lblHeader);
			this.Name = "ColorEditor";
			this.Size = new System.Drawing.Size(151, 30);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label _lblHeader;
		private System.Windows.Forms.Button _butColor;

		#endregion
	}
}
