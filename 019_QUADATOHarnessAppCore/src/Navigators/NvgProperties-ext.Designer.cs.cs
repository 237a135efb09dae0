/*
 * Designer half of the properties panel. It places a preview image viewer at the top and a
 * custom-property grid filling the rest. It hooks both controls' change events, and Dispose
 * removes the grid's AfterChange handler again before releasing the components.
 */
namespace QUADATO.Harness.AppCore.Navigators
{
    partial class NvgProperties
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
                // This detaches the grid handler so that later grid events no longer reach a
                // disposed panel.
                this.cpropEntity.AfterChange -= new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid.AfterChangeHandler(this.CPropNailboard_AfterChange);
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
            this.imvPreview = new QUADATO.Harness.Primitives.Previews.ImageViewBrowser2();
            this.lblCustomProps = new DevComponents.DotNetBar.LabelX();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.cpropEntity = new QUADATO.Harness.AppCore.Controls.CustomPCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // imvPreview
            // 
            this.imvPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.imvPreview.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.imvPreview, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.imvPreview.Name = "imvPreview";
            this.imvPreview.Size = new System.Drawing.Size(258, 272);
            this.imvPreview.TabIndex = 4;
            this.imvPreview.Tag = "nolrs";
            this.imvPreview.ImageChanged += new QUADATO.Harness.Primitives.Previews.ImageViewBrowser2.ImageChangedHandler(this.imvPreview_ImageChanged);
            // 
            // lblCustomProps
            // 
            this.lblCustomProps.AutoSize = true;
            // 
            // 
            // 
            this.lblCustomProps.BackgroundStyle.Class = "";
            this.lblCustomProps.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCustomProps.Location = new System.Drawing.Point(12, 275);
            this.langRes1.SetLRSable(this.lblCustomProps, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lblCustomProps.Name = "lblCustomProps";
            this.lblCustomProps.Size = new System.Drawing.Size(95, 15);
            this.lblCustomProps.TabIndex = 5;
            this.lblCustomProps.Text = "Custom properties:";
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "NvgGeneralInfo";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // cpropEntity
            // 
            this.cpropEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cpropEntity.Location = new System.Drawing.Point(0, 272);
            this.langRes1.SetLRSable(this.cpropEntity, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.cpropEntity.Name = "cpropEntity";
            this.cpropEntity.Padding = new System.Windows.Forms.Padding(8, 24, 8, 8);
            this.cpropEntity.Size = new System.Drawing.Size(258, 225);
            this.cpropEntity.TabIndex = 1;
            this.cpropEntity.Tag = "!nolrs";
            this.cpropEntity.AfterChange += new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid.AfterChangeHandler(this.CPropNailboard_AfterChange);
            // 
            // NvgProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCustomProps);
            this.Controls.Add(this.cpropEntity);
            this.Controls.Add(this.imvPreview);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "NvgProperties";
            this.Size = new System.Drawing.Size(258, 497);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// This holds the entity that supplies custom properties and the preview.
        /// </summary>
        protected QUADATO.Harness.ProjectCore.ICommonDocProps _commonProps;
        protected QUADATO.Harness.AppCore.Controls.CustomPCtrl cpropEntity;
        private DevComponents.DotNetBar.LabelX lblCustomProps;
        protected QUADATO.Harness.Primitives.Previews.ImageViewBrowser2 imvPreview;
        /// <summary>
        /// This panel uses the "NvgGeneralInfo" resource class, the same one as the general-info
        /// panel.
        /// </summary>
        protected QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        /// <summary>
        /// Tracks whether a preview image is present. It is loaded from the entity and updated when
        /// the image changes.
        /// </summary>
        protected bool _extPreview;
    }
}
