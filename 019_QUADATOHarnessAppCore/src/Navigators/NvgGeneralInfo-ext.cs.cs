/*
 * A navigator panel that shows a document's name, creator, dates and description from an
 * ICommonDocProps entity. It reports user edits as ContentChanged. SetControlsFromEntity copies
 * the entity into the controls, and both the constructor and ReloadControlsByEntity call it. Edits
 * to the description text or to the document-properties block are forwarded through
 * OnContentChanged. The panel does not write values back: callers read DocCreatedBy and
 * Description from the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.AppCore.Navigators
{
    /// <summary>
    /// General info control for the navigator
    /// </summary>
    public partial class NvgGeneralInfo : UserControl, IReloadByEntityControl
    {
        /// <summary>
        /// Raised for description edits and for changes inside the document-properties block.
        /// Setting txtDescription.Text during a reload can also raise it, through TextChanged.
        /// </summary>
        public event EventHandler ContentChanged;

        #region Public properties

        /// <summary>
        /// Reads the value currently shown in the control, not the entity.
        /// </summary>
        public string DocCreatedBy
        {
            get { return this.comDocProps.DocCreatedBy; }
        }

        /// <summary>Who last modified the document, as loaded from the document's common properties (the panel shows no box for it).</summary>
        public string DocLastModifiedBy
        {
            // Returns an empty string when the panel was built without properties.
            get { return this._commonProps != null ? this._commonProps.CommonProps.LastModifiedBy : string.Empty; }
        }

        public string Description
        {
            get { return this.txtDescription.Text; }
        }

        /// <summary>
        /// This is write-only. The name is read back only through the document-properties control
        /// itself.
        /// </summary>
        public string DocName
        {
            set { this.comDocProps.DocName = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor for the design
        /// </summary>
        public NvgGeneralInfo()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor with ICommonDocProps
        /// </summary>
        /// <param name="commonProps">ICommonDocProps</param>
        public NvgGeneralInfo(ICommonDocProps commonProps)
        {
            // The controls must exist before SetControlsFromEntity fills them.
            this.InitializeComponent();
            // With null properties, the controls keep the designer's empty defaults and
            // _commonProps stays null.
            if (commonProps != null)
            {
                this._commonProps = commonProps;

                this.SetControlsFromEntity();
            }
        }

        #endregion

        #region Event handlers

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            OnContentChanged();
        }

        private void comDocProps_ContentChanged(Object sender, EventArgs e)
        {
            OnContentChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            double DPIRatioX, DPIRatioY;
            // Any horizontal ratio above 1, such as 1.25, enlarges the properties block from 144
            // to 152 pixels.
            Utils.GetDPIRatio(this, out DPIRatioX, out DPIRatioY);
            if (DPIRatioX > 1)
            {
                comDocProps.Height = 152;
            }
            // The height is adjusted before the base OnLoad runs.
            base.OnLoad(e);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// This is virtual so subclasses can fill further controls. It does nothing when there is
        /// no entity.
        /// </summary>
        protected virtual void SetControlsFromEntity()
        {
            if (this._commonProps == null)
            {
                return;
            }
            this.comDocProps.DocName = this._commonProps.Name;
            this.comDocProps.DocCreatedBy = this._commonProps.CommonProps.CreatedBy;
            this.comDocProps.DocCreatedDate = this._commonProps.CommonProps.CreatedDate;
            this.comDocProps.DocLastModified = this._commonProps.CommonProps.LastModified;
            this.txtDescription.Text = this._commonProps.CommonProps.Description;
        }

        #endregion

        protected void OnContentChanged()
        {
            // The null check covers the case with no subscribers.
            if (this.ContentChanged != null)
                this.ContentChanged(this, new EventArgs());
        }

        #region IReloadByEntityControl Members

        /// <summary>
        /// Reloads controls with entity data
        /// </summary>
        public void ReloadControlsByEntity()
        {
            // Re-reads the entity into the controls and then repaints.
            this.SetControlsFromEntity();
            this.Refresh();
        }

        #endregion
    }
}
