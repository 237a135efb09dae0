/*
 * Property panel for a project that guards edits in its property grid and preview image with a
 * lock check. Before either control changes, it raises BeforeProjectLocked and cancels the change
 * unless a handler reports LockResult.Success. With no subscriber the result stays None, so every
 * such edit is refused. After an image change, _extPreview records whether a preview image is
 * present.
 */
using System;
using System.Windows.Forms;

using QUADATO.Harness.AppCore.Navigators;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.LrsSystem;
using System.ComponentModel;

namespace QUADATO.Harness.Project.Controls
{
    /// <summary>
    /// Properties of project
    /// </summary>
    public class NvgPropertiesPrj : NvgProperties
    {
        /// <summary>
        /// Handlers report the outcome of locking the project by setting Object on the event args.
        /// </summary>
        internal event BeforeProjectLockedEventHandler BeforeProjectLocked;

        /// <summary>
        /// Casting through object means a _commonProps value that is not a FlexProject throws
        /// InvalidCastException.
        /// </summary>
        private FlexProject _flexPrj { get { return (FlexProject)(object)_commonProps; } }
        protected NvgPropertiesPrj() : this(null) { }
        public NvgPropertiesPrj(FlexProject flxPrj)
            : base(flxPrj)
        {
            InitializeComponent();
        }
        #region AdditionalControl Events

        private void cpropEntity_BeforeChange(object sender, CancelEventArgs e)
        {
            e.Cancel = OnBeforeProjectLocked() != LockResult.Success;
        }
        private void imvPreview_BeforeImageChanged(object sender, CancelEventArgs e)
        {
            e.Cancel = OnBeforeProjectLocked() != LockResult.Success;
        }
        private void imvPreview_ImageChanged(object sender, EventArgs e)
        {
            // True while the preview holds an image, false once it is cleared.
            _extPreview = imvPreview.Preview != null;
        }
        #endregion

        #region Public Methods
        public void ReloadControlsByProject()
        {
            SetControlsFromEntity();
        }
        /// <summary>
        /// The result starts as None, and all handlers share one args object, so the last handler
        /// to set Object decides it.
        /// </summary>
        private LockResult OnBeforeProjectLocked()
        {
            var evntArgs = new EventArgs<LockResult>(LockResult.None);
            if (BeforeProjectLocked != null) BeforeProjectLocked(this, evntArgs);
            return evntArgs.Object;
        }
        #endregion Public Methods
        #region ComponentDesigner
        protected override void Dispose(bool disposing)
        {
            // components stays null here because InitializeComponent never assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // imvPreview
            // 
            this.langRes1.SetLRSable(this.imvPreview, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.imvPreview.ImageChanged += new QUADATO.Harness.Primitives.Previews.ImageViewBrowser2.ImageChangedHandler(this.imvPreview_ImageChanged);
            this.imvPreview.BeforeImageChanged += new QUADATO.Harness.Primitives.Previews.ImageViewBrowser2.BeforeImageChangedHandler(this.imvPreview_BeforeImageChanged);
            // 
            // cpropEntity
            // 
            this.langRes1.SetLRSable(this.cpropEntity, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cpropEntity.BeforeChange += new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid.BeforeChangeHandler(this.cpropEntity_BeforeChange);
            // 
            // _langRes1
            // 
            this.langRes1.ControlClass = "NvgPropertiesPrj";
            // 
            // NvgPropertiesPrj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "NvgPropertiesPrj";
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion ComponentDesigner
    }
}
