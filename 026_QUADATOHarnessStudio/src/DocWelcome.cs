/*
 * Shows a document that holds one welcome control filling its area and cannot be closed. The
 * constructor sets its selected ID, a localized name and the resource namespace.
 * OnDI_CreateControls builds and registers the control, and OnDI_AttachControls then adds that
 * instance to the document.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Core;

using QUADATO.Harness.Project;
using QUADATO.Harness.Workdesk;
using QUADATO.Harness.Graphics;

using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.UIProvider;


using QUADATO.Harness.Studio.Controls;

namespace QUADATO.Harness.Studio
{
    public class DocWelcome : BaseDoc
    {
        /// <summary>
        /// One key used three ways: as the selected ID, as the control's key in _controls, and as
        /// both lookup arguments for the document name.
        /// </summary>
        internal const string CTR_WELCOME = "Welcome";
        #region Initialize Components
        CtrlWelcome _welcome;
        #endregion

        #region Constructor

        /// <summary>
        /// Passes a null UI provider and marks the document as not new.
        /// </summary>
        protected DocWelcome() : this(null, false) { }

        public DocWelcome(BaseUIProvider uiProv, bool isnewDoc)
            : base(uiProv, isnewDoc)
        {
            InitializeComponent();
            // Matches the key that OnDI_CreateControls registers the welcome control under.
            _selectedID = CTR_WELCOME;
            _docName = Singleton<LRS>.Instance[CTR_WELCOME, CTR_WELCOME];
            _lrs_Namespace = "Studio";
            _canClose = false;
        }
        #endregion

        #region Overrided Functions

        protected override void OnDI_AttachControls()
        {
            base.OnDI_AttachControls();
            // Relies on _welcome having been built in OnDI_CreateControls first.
            this.Controls.Add(_welcome);
        }

        protected override void OnDI_CreateControls()
        {
            base.OnDI_CreateControls();
            _welcome = new CtrlWelcome(_UI);
            _welcome.Dock = DockStyle.Fill;
            _controls.Add(CTR_WELCOME, _welcome);
        }
        #endregion

        #region Initialize Components

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._alp_Main.Parent = this;
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "DocWelcome";
            // 
            // DocWelcome
            // 
            this.CanClose = false;
            this.langRes1.SetLRSable(this, LRSOption.SelfAndChildren);
            this.Name = "DocWelcome";
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Properties

        public override string HelpTopic
        {
            get
            {
                // Returns a fixed help page name.
                return "Managing_Projects_Introduction.htm";
            }
        }
        #endregion
    }
}
