/*
 * Shows one row with a name label and a button, and clicking the button runs the callback passed
 * to InitMe or to the two-argument constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.LibraryCore.Forms;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public class TextLineLabel : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private LabelX lblName;
		public ButtonStd btnGotoConstraint;

		protected Action _displayAll;
		/// <summary>
		/// Leaves no callback, so the button does nothing until InitMe is called.
		/// </summary>
		public TextLineLabel()
		{
			InitializeComponent();
		}

		public TextLineLabel(String name, Action displayAll)
		{
			InitializeComponent();
			InitMe(name, displayAll);
		}

		/// <summary>
		/// Can be called again to relabel the row and replace its callback.
		/// </summary>
		public void InitMe(String name, Action displayAll)
		{
			lblName.Text = name;
			_displayAll = displayAll;
		}

		private void btnGotoConstraint_Click(object sender, EventArgs e)
		{
			_displayAll?.Invoke();
		}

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
			this.lblName = new LabelX();
			this.btnGotoConstraint = new ButtonStd();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblName.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblName.Location = new System.Drawing.Point(3, 3);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(126, 18);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "contrainName";
			// 
			// btnGotoConstraint
			// 
			this.btnGotoConstraint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnGotoConstraint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGotoConstraint.ColorTable = ((eButtonColor)(3));
			this.btnGotoConstraint.Image = QUADATO.Harness.AppCore.Properties.Resources._16_Add;
			this.btnGotoConstraint.IsControlInvalid = false;
			this.btnGotoConstraint.Location = new System.Drawing.Point(135, 3);
			this.btnGotoConstraint.Name = "";
			this.btnGotoConstraint.Shape = new RoundRectangleShapeDescriptor();
			this.btnGotoConstraint.Size = new System.Drawing.Size(24, 21);
			this.btnGotoConstraint.Style = ((eDotNetBarStyle)(9));
			this.btnGotoConstraint.SymbolSize = 11F;
			this.btnGotoConstraint.TabIndex = 6;
			this.btnGotoConstraint.Tooltip = "";
			this.btnGotoConstraint.Click += new System.EventHandler(this.btnGotoConstraint_Click);
			// 
			// TextLineLabel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnGotoConstraint);
			this.Controls.Add(this.lblName);
			this.Name = "TextLineLabel";
			this.Size = new System.Drawing.Size(162, 27);
			this.ResumeLayout(false);
		}
	}
}
