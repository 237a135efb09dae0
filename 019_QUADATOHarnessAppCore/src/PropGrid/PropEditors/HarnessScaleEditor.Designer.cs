using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    partial class HarnessScaleEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        private NumericUpDown nudRatio1;
        private NumericUpDown nudRatio2;
        private LinkLabel lnkApply;
        private System.Windows.Forms.Label lblColon;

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
            this.nudRatio1 = new System.Windows.Forms.NumericUpDown();
            this.nudRatio2 = new System.Windows.Forms.NumericUpDown();
            this.lnkApply = new System.Windows.Forms.LinkLabel();
            this.lblColon = new System.Windows.Forms.Label();
            this.tlpScale = new System.Windows.Forms.TableLayoutPanel();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudRatio1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRatio2)).BeginInit();
            this.tlpScale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // nudRatio1
            // 
            this.nudRatio1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudRatio1.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.nudRatio1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.nudRatio1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRatio1.Name = "nudRatio1";
            this.nudRatio1.Size = new System.Drawing.Size(65, 20);
            this.nudRatio1.TabIndex = 0;
            this.nudRatio1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudRatio1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRatio1.ValueChanged += new System.EventHandler(this.nudRatio1_ValueChanged);
            // 
            // nudRatio2
            // 
            this.nudRatio2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudRatio2.Location = new System.Drawing.Point(88, 3);
            this.langRes1.SetLRSable(this.nudRatio2, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.nudRatio2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRatio2.Name = "nudRatio2";
            this.nudRatio2.Size = new System.Drawing.Size(65, 20);
            this.nudRatio2.TabIndex = 2;
            this.nudRatio2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudRatio2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRatio2.ValueChanged += new System.EventHandler(this.nudRatio2_ValueChanged);
            // 
            // lnkApply
            // 
            this.lnkApply.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkApply.Location = new System.Drawing.Point(12, 32);
            this.langRes1.SetLRSable(this.lnkApply, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lnkApply.Name = "lnkApply";
            this.lnkApply.Size = new System.Drawing.Size(132, 16);
            this.lnkApply.TabIndex = 1;
            this.lnkApply.TabStop = true;
            this.lnkApply.Text = "Apply";
            this.lnkApply.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lnkApply.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkApply_LinkClicked);
            // 
            // lblColon
            // 
            this.lblColon.AutoSize = true;
            this.lblColon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblColon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblColon.Location = new System.Drawing.Point(74, 0);
            this.langRes1.SetLRSable(this.lblColon, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.lblColon.Name = "lblColon";
            this.lblColon.Size = new System.Drawing.Size(8, 24);
            this.lblColon.TabIndex = 1;
            this.lblColon.Tag = "NoLRS";
            this.lblColon.Text = ":";
            this.lblColon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpScale
            // 
            this.tlpScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpScale.ColumnCount = 3;
            this.tlpScale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpScale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tlpScale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpScale.Controls.Add(this.nudRatio1, 0, 0);
            this.tlpScale.Controls.Add(this.nudRatio2, 2, 0);
            this.tlpScale.Controls.Add(this.lblColon, 1, 0);
            this.tlpScale.Location = new System.Drawing.Point(2, 2);
            this.langRes1.SetLRSable(this.tlpScale, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.tlpScale.Name = "tlpScale";
            this.tlpScale.RowCount = 1;
            this.tlpScale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpScale.Size = new System.Drawing.Size(156, 24);
            this.tlpScale.TabIndex = 0;
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "HarnessScaleEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // HarnessScaleEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpScale);
            this.Controls.Add(this.lnkApply);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "HarnessScaleEditor";
            this.Size = new System.Drawing.Size(160, 50);
            ((System.ComponentModel.ISupportInitialize)(this.nudRatio1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRatio2)).EndInit();
            this.tlpScale.ResumeLayout(false);
            this.tlpScale.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private TableLayoutPanel tlpScale;
        private LangRes langRes1;
    }
}
