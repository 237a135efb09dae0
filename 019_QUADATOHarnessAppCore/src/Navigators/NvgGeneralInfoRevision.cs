/*
 * A navigator panel that adds a revision text box to the general-info panel it inherits from. It
 * fills the box from the document passed in and reports user edits as content changes. The
 * constructor keeps _cancelEvents true while it builds the controls and copies values from the
 * entity, so text set by code raises no OnContentChanged. After that, typing in the description or
 * revision box raises OnContentChanged. RevisionText returns whatever the box currently holds.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using System.ComponentModel;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.AppCore.Navigators
{
    public partial class NvgGeneralInfoRevision : NvgGeneralInfo
    {
        /// <summary>
        /// Casts the base class's _commonProps and yields null when that object is not an
        /// IFlexStudioDocument.
        /// </summary>
        private ProjectCore.IFlexStudioDocument CommonDocProps { get { return _commonProps as ProjectCore.IFlexStudioDocument; } }

        protected NvgGeneralInfoRevision()
            : this(null)
        {
        }

        /// <summary>
        /// Starts true, so TextChanged handlers that fire during InitializeComponent and
        /// SetControlsFromEntity are ignored.
        /// </summary>
        private bool _cancelEvents = true;
        
        public NvgGeneralInfoRevision(ProjectCore.IFlexStudioDocument organizer)
            : base(organizer)
        {
            _cancelEvents = true;
            InitializeComponent();
            if (organizer != null)
            {
                SetControlsFromEntity();
            }
            // From here on, edits in the description and revision boxes call OnContentChanged.
            _cancelEvents = false;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The label text is looked up through the LRS singleton under the "Controls" section
            // once the control is created.
            lblRevision.Text = Singleton<LRS>.Instance["Controls", "Revision", "Revison"];
        }

        public string RevisionText { get { return txtRevison.Text; } }

        private void comDocProps_BeforeContentChange(object sender, CancelEventArgs e)
        {
            OnContentChanged();
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            if (!_cancelEvents)
            {
                OnContentChanged();
            }
        }

        private void txtRevison_TextChanged(object sender, EventArgs e)
        {
            if (!_cancelEvents)
            {
                OnContentChanged();
            }
        }

        private void txtScale_TextChanged(object sender, EventArgs e)
        {
            if (!_cancelEvents)
            {
                OnContentChanged();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            //Set Description to top.
            lblDescription.Top = 0;
            base.OnLoad(e);
        }

        protected override void SetControlsFromEntity()
        {
            //Properties of base class are being Set.
            base.SetControlsFromEntity();
            if (txtRevison != null)
            {
                // When this runs from the constructor, _cancelEvents is still true, so this
                // assignment raises no content change.
                txtRevison.Text = CommonDocProps.RevisionText;
            }
        }
    }
}
