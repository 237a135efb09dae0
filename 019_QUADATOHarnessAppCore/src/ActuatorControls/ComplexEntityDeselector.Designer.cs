namespace QUADATO.Harness.AppCore.ActuatorControls
{
    partial class ComplexEntityDeselector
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComplexEntityDeselector));
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.btnUncheckAll = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.btnCheckAll = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.tvOccs = new QUADATO.Harness.AppCore.ActuatorControls.SelectOccTreeView();
            ((System.ComponentModel.ISupportInitialize)(this.tvOccs)).BeginInit();
            this.langRes1.BeginInit();
            this.SuspendLayout();
            // 
            // btnUncheckAll
            // 
            this.btnUncheckAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUncheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUncheckAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnUncheckAll.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_UncheckAll;
            this.btnUncheckAll.Location = new System.Drawing.Point(32, 321);
            this.langRes1.SetLRSable(this.btnUncheckAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Size = new System.Drawing.Size(23, 23);
            this.btnUncheckAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnUncheckAll.TabIndex = 4;
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCheckAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnCheckAll.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_CheckAll;
            this.btnCheckAll.Location = new System.Drawing.Point(3, 321);
            this.langRes1.SetLRSable(this.btnCheckAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(23, 23);
            this.btnCheckAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCheckAll.TabIndex = 5;
            // 
            // tvOccs
            // 
            this.tvOccs.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvOccs.AllowDrop = true;
            this.tvOccs.AllowSort = true;
            this.tvOccs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvOccs.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.tvOccs.BackgroundStyle.Class = "TreeBorderKey";
            this.tvOccs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvOccs.DragDropEnabled = false;
            this.tvOccs.DragDropNodeCopyEnabled = false;
            this.tvOccs.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Circle;
            this.tvOccs.HighlightedNode = null;
            this.tvOccs.HighlightOccurrences = false;
            this.tvOccs.HotTracking = true;
            this.tvOccs.LicenseKey = "<DOTNETBAR_LICENSE_KEY>";
            this.tvOccs.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.tvOccs, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.tvOccs.MultiSelect = true;
            this.tvOccs.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
            this.tvOccs.Name = "tvOccs";
            this.tvOccs.NodesConnector = this.nodeConnector1;
            this.tvOccs.NodeSpacing = 1;
            this.tvOccs.NodeStyle = this.elementStyle1;
            this.tvOccs.PathSeparator = ";";
            this.tvOccs.SelectionFocusAware = false;
            this.tvOccs.Size = new System.Drawing.Size(244, 312);
            this.tvOccs.TabIndex = 0;
            this.tvOccs.Text = "advTree1";
            this.tvOccs.TreeviewExpansionDictionary = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("tvOccs.TreeviewExpansionDict")));
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            this.langRes1.SetLRSable(this.nodeConnector1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.langRes1.SetLRSable(this.elementStyle1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "ComplexEntityDeselector";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // ComplexEntityDeselector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnUncheckAll);
            this.Controls.Add(this.btnCheckAll);
            this.Controls.Add(this.tvOccs);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "ComplexEntityDeselector";
            this.Size = new System.Drawing.Size(250, 347);
            ((System.ComponentModel.ISupportInitialize)(this.tvOccs)).EndInit();
            this.langRes1.EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Primitives.StdControls.ButtonStd btnUncheckAll;
        private Primitives.StdControls.ButtonStd btnCheckAll;
        private SelectOccTreeView tvOccs;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private Common.LrsSystem.LangRes langRes1;
    }
}
