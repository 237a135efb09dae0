using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.Common;
using System;
using System.Windows.Forms;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Primitives.Treeviews;

namespace QUADATO.Harness.AppCore.Navigators
{
    public partial class NvgTreeView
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
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.TreeView_ApplyFilter, ApplyFilterEvent);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NvgTreeView));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.filterBox = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.tooltip1 = new System.Windows.Forms.ToolTip();
            this.btnExpand = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.btnCollapse = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.filterBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnExpand, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCollapse, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(255, 331);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // filterBox
            // 
            this.filterBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.filterBox.Border.Class = "TextBoxBorder";
            this.filterBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.filterBox.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("filterBox.ButtonCustom.Image")));
            this.filterBox.ButtonCustom.Visible = true;
            this.filterBox.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("filterBox.ButtonCustom2.Image")));
            this.filterBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterBox.IsControlInvalid = false;
            this.filterBox.Location = new System.Drawing.Point(3, 3);
            this.filterBox.Name = "filterBox";
            this.filterBox.Size = new System.Drawing.Size(249, 21);
            this.filterBox.TabIndex = 0;
            this.filterBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
            this.filterBox.ButtonCustomClick += new System.EventHandler(this.filterBox_FilterClick);
            this.filterBox.ButtonCustom2Click += new System.EventHandler(this.filterBox_ResetClick);
            this.filterBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.filterBox_KeyPress);
            this.filterBox.LostFocus += new System.EventHandler(this.filterBox_LostFocus);
            this.filterBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.filterBox_SelectText);
            // 
            // btnExpand
            // 
            this.btnExpand.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExpand.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnExpand.Image = Properties.Resources._16_Expand.ToBitmap();
            this.btnExpand.IsControlInvalid = false;
            this.btnExpand.Location = new System.Drawing.Point(429, 3);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnExpand.Size = new System.Drawing.Size(24, 22);
            this.btnExpand.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnExpand.SymbolSize = 12F;
            this.btnExpand.TabIndex = 6;
            this.btnExpand.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
            this.btnExpand.Tooltip = "#Expand all components";
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // btnCollapse
            // 
            this.btnCollapse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCollapse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCollapse.Image = Properties.Resources._16_Collapse.ToBitmap();
            this.btnCollapse.IsControlInvalid = false;
            this.btnCollapse.Location = new System.Drawing.Point(429, 3);
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnCollapse.Size = new System.Drawing.Size(24, 22);
            this.btnCollapse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCollapse.SymbolSize = 12F;
            this.btnCollapse.TabIndex = 7;
            this.btnCollapse.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
            this.btnCollapse.Tooltip = "#Collapse all components";
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);

            // 
            // NvgTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NvgTreeView";
            this.Size = new System.Drawing.Size(255, 358);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EntityTreeViewEx _entityTreeView;
        private Primitives.StdControls.TextBoxStd filterBox;
        private bool _firstClick;
        private TableLayoutPanel tableLayoutPanel1;
        private Primitives.StdControls.ButtonStd btnExpand;
        private Primitives.StdControls.ButtonStd btnCollapse;
        private ToolTip tooltip1;
    }
}
