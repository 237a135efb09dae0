/*
 * Designer half of the general-info panel. It docks the document-properties block at the top and
 * fills the rest with a padded description box. It registers each control with langRes1 under a
 * translation option and wires the change events that the code half turns into ContentChanged.
 */
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.AppCore.Navigators
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    
    using Primitives;
    using Common.LrsSystem;
    
    
    partial class NvgGeneralInfo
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
            // components owns langRes1, which was created with this.components, so disposing the
            // container releases it too.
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
            this.comDocProps = new QUADATO.Harness.Primitives.CommonDocPropsUI();
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            this.txtDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.pnlDescription = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.pnlDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // comDocProps
            // 
            this.comDocProps.DocCreatedBy = "";
            this.comDocProps.Dock = System.Windows.Forms.DockStyle.Top;
            this.comDocProps.DocName = "";
            this.comDocProps.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.comDocProps, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.comDocProps.Name = "comDocProps";
            this.comDocProps.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.comDocProps.Size = new System.Drawing.Size(264, 144);
            this.comDocProps.TabIndex = 1;
            this.comDocProps.Tag = "nolrs";
            this.comDocProps.ContentChanged += new QUADATO.Harness.Primitives.CommonDocPropsUI.ContentChangedEventHandler(this.comDocProps_ContentChanged);
            // 
            // lblDescription
            // 
            // 
            // 
            // 
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(8, 0);
            this.langRes1.SetLRSable(this.lblDescription, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(76, 20);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            // 
            // 
            // 
            this.txtDescription.Border.Class = "TextBoxBorder";
            this.txtDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDescription.ButtonCustom.Tooltip = "";
            this.txtDescription.ButtonCustom2.Tooltip = "";
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescription.Location = new System.Drawing.Point(8, 22);
            this.langRes1.SetLRSable(this.txtDescription, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.AccessibleName ="txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(248, 281);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "NvgGeneralInfo";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // pnlDescription
            // 
            this.pnlDescription.Controls.Add(this.lblDescription);
            this.pnlDescription.Controls.Add(this.txtDescription);
            this.pnlDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescription.Location = new System.Drawing.Point(0, 144);
            this.langRes1.SetLRSable(this.pnlDescription, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.pnlDescription.Name = "pnlDescription";
            this.pnlDescription.Padding = new System.Windows.Forms.Padding(8, 22, 8, 8);
            this.pnlDescription.Size = new System.Drawing.Size(264, 311);
            this.pnlDescription.TabIndex = 4;
            // 
            // NvgGeneralInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDescription);
            this.Controls.Add(this.comDocProps);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "NvgGeneralInfo";
            this.Size = new System.Drawing.Size(264, 455);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.pnlDescription.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// This is the entity the panel reads from. The parameterised constructor sets it, and the
        /// default constructor leaves it null.
        /// </summary>
        protected QUADATO.Harness.ProjectCore.ICommonDocProps _commonProps;

        protected QUADATO.Harness.Primitives.CommonDocPropsUI comDocProps;
        protected DevComponents.DotNetBar.Controls.TextBoxX txtDescription;
        protected DevComponents.DotNetBar.LabelX lblDescription;
        /// <summary>
        /// Resource lookups use the "Controls" namespace and the "NvgGeneralInfo" class.
        /// </summary>
        protected QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        protected System.Windows.Forms.Panel pnlDescription;
    }
}
