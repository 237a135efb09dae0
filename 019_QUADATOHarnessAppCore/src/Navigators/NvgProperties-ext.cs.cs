/*
 * A navigator panel that shows an entity's custom properties in a grid and its preview image, and
 * reports changes as ContentChanged. SetControlsFromEntity loads the grid from a Clone() of the
 * entity's custom properties, along with the preview and its flag. Grid edits and image changes
 * raise ContentChanged. ReloadControlsByEntity compares the current controls with the entity
 * before reloading, so that callers hear of a difference. Callers read back the edited values
 * through PropertyList, Preview and ExtPreview.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.AppCore.Controls;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Navigators
{
    /// <summary>
    /// Control for navigator properties
    /// </summary>
    public partial class NvgProperties : UserControl, IReloadByEntityControl
    {
        /// <summary>
        /// Content changed event
        /// </summary>
        public event EventHandler ContentChanged;

        #region Public properties

        /// <summary>
        /// PropertyList of controls
        /// </summary>
        public PropertyList PropertyList
        {
            // This is the list the grid currently holds, including unsaved edits.
            get { return this.cpropEntity.PropList; }
        }

        public System.Drawing.Image Preview
        {
            get { return this.imvPreview.Preview; }
            set { this.imvPreview.Preview = value; }
        }

        public bool ExtPreview
        {
            get { return this._extPreview; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor for the design
        /// </summary>
        public NvgProperties()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor with ICommonDocProps
        /// </summary>
        /// <param name="commonProps">ICommonDocProps</param>
        public NvgProperties(ICommonDocProps commonProps)
        {
            this.InitializeComponent();
            // The entity is stored even when null. Reloading then needs a non-null value, because
            // neither reload method checks it.
            this._commonProps = commonProps;

            if (commonProps != null)
                this.SetControlsFromEntity();
        }

        #endregion

        #region Event handlers

        private void imvPreview_ImageChanged(object sender, EventArgs e)
        {
            // Adding an image sets the flag to true, and clearing the image sets it to false.
            this._extPreview = this.imvPreview.Preview != null;
            this.OnContentChanged();
        }

        private void CPropNailboard_AfterChange(object sender, EventArgs e)
        {
            this.OnContentChanged();
        }
 
        #endregion

        #region IReloadByEntityControl Members

        /// <summary>
        /// Reloads controls with entity data
        /// </summary>
        public void ReloadControlsByEntity()
        {
            // The comparison must happen before SetControlsFromEntity overwrites the controls.
            // SequenceEqual compares items in order with their default equality, and the preview
            // is compared by reference.
            bool changed = !this.cpropEntity.PropList.SequenceEqual(this._commonProps.CommonProps.CustomProps)
                || this.imvPreview.Preview != this._commonProps.CommonProps.Preview;

            this.SetControlsFromEntity();

            // ContentChanged fires only if the grid list's properties or the preview differed from
            // the entity before the reload.
            if (changed)
                this.OnContentChanged();

            this.Refresh();
        }

        #endregion

        #region Protected methods
         
        protected void SetControlsFromEntity()
        {
            // The grid gets the result of Clone() rather than the entity's own list.
            this.cpropEntity.PropList = this._commonProps.CommonProps.CustomProps.Clone();
            this.imvPreview.Preview = this._commonProps.CommonProps.Preview;
            this._extPreview = this._commonProps.CommonProps.ExtPreview; 
        }

        private void OnContentChanged()
        {
            // Nothing is raised when there are no subscribers.
            if (this.ContentChanged != null)
                this.ContentChanged(this, new EventArgs());
        }
        #endregion
    }
}
