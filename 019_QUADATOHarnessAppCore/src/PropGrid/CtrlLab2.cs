/*
 * Supplies the two-box layout (X docked at the top, Y at the bottom) that Lab2 builds on. Edits in
 * either box, and a Return key press in either box, reach the virtual txt_ValueChanged, which does
 * nothing here and is overridden to parse and publish the value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common.Events;

namespace QUADATO.Harness.AppCore.PropGrid
{
    public class CtrlLab2 : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        protected PITextBox txtX;
        protected PITextBox txtY;

        public CtrlLab2()
        {
            InitializeComponent();
            txtX.ValueChanged += new EventHandler(txt_ValueChanged);
            txtY.ValueChanged += new EventHandler(txt_ValueChanged);
            txtX.KeyDown += new KeyEventHandler(_txtX_KeyDown);
            txtY.KeyDown += new KeyEventHandler(_txtX_KeyDown);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lab2 checks this flag and does not raise ValueChanged while it is false.
        /// </summary>
        protected bool _raiseev = true;
        protected virtual void txt_ValueChanged(object sender, EventArgs e)
        {

        }

        private void _txtX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Handled stops the key from being passed on, and the call then commits the
                // current text as if the box had changed.
                e.Handled = true;
                this.txt_ValueChanged(this, EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            this.txtX = new PITextBox();
            this.txtY = new PITextBox();
            this.SuspendLayout();
            this.txtX.Border.Class = "TextBoxBorder";
            this.txtX.Border.CornerType = eCornerType.Square;
            this.txtX.Dock = DockStyle.Top;
            this.txtX.Location = new System.Drawing.Point(0, 0);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(90, 20);
            this.txtX.TabIndex = 0;
            this.txtY.Border.Class = "TextBoxBorder";
            this.txtY.Border.CornerType = eCornerType.Square;
            this.txtY.Dock = DockStyle.Bottom;
            this.txtY.Location = new System.Drawing.Point(0, 23);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(90, 20);
            this.txtY.TabIndex = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.txtY);
            this.Name = "CtrlLab2";
            this.Size = new System.Drawing.Size(90, 43);
            this.ResumeLayout(false);
        }
    }
}
