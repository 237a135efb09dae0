using System;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Nailboard
{
    /// <summary>
    /// Document window of a 2D drawing (nailboard or cable drawing), written for issue 21 (StudioApp opens both kinds
    /// and no file of the first commit holds their documents). Built like DocDesigner: one BaseStudioControl over the
    /// drawing (its graphics control, tree and property grid), which the document saves, backs up and releases on
    /// dispose. The drawings differ only in their settings type, which the subclasses give.
    /// </summary>
    public abstract class Doc2DDrawing : BaseStudioDoc
    {
        internal const string CTR_DRAWING = "Drawing";

        private BaseStudioControl _ctrl2D;
        protected Flex2DDrawing _flexDrawing;
        private System.ComponentModel.IContainer components;

        protected Doc2DDrawing()
        {
            InitializeComponent();
        }

        protected Doc2DDrawing(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            InitializeComponent();
            _selectedID = CTR_DRAWING;
        }

        /// <summary>The base save runs first; a closed-entity backup follows only a successful save that asked for one.</summary>
        public override bool SaveDocument(bool backup, StringBuilder err, StringBuilder warnings)
        {
            var saved = base.SaveDocument(backup, err, warnings);
            if (saved && backup && StudioSettings.Instance.AutoBackup.Type != AutoBackupType.None)
            {
                this.BackupClosedEntity(_flexDrawing);
            }
            return saved;
        }

        protected override void OnDI_CreateControls()
        {
            base.OnDI_CreateControls();
            _ctrl2D = new BaseStudioControl(_UI, _flexDrawing);
            _ctrl2D.Dock = DockStyle.Fill;
            _controls.Add(CTR_DRAWING, _ctrl2D);
        }

        /// <summary>
        /// Writes only a modified, opened drawing that is not read-only (else NoAction); the non-commercial licence
        /// check comes first and refuses with NoLicense.
        /// </summary>
        protected override SaveResult InnerSaveDocument()
        {
            if (!this.Modified || _flexDrawing == null || !_flexDrawing.IsOpened || _flexDrawing.IsOpenAsReadOnly)
                return SaveResult.NoAction;
            if (!_flexDrawing.CanSaveInNonCommercial())
                return SaveResult.NoLicense;

            var progressForm = new ProgressForm();
            bool saved = Convert.ToBoolean(progressForm.Run(Singleton<LRS>.Instance["Studio", "Saving", "Saving"] + " " + _flexDrawing.Name, data => _flexDrawing.Write()));
            progressForm.Dispose();
            if (!saved)
            {
                FlexMessageBox.Error("Studio", "DocumentCannotBeWritten", _flexDrawing.Name);
                return SaveResult.Failure;
            }
            this.Modified = false;
            return SaveResult.Success;
        }

        public override ICommonDocProps FlexDataSource
        {
            get { return _flexDrawing; }
            set
            {
                _flexDrawing = value as Flex2DDrawing;
                acSave.Enabled = !_flexDrawing.IsOpenAsReadOnly;
                _docName = _flexDrawing.Name;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _flexDrawing != null)
            {
                // As in DocDesigner: read-only checks are off while disposing; the saved flag decides on the backup.
                var wasReadOnly = _flexDrawing.IsOpenAsReadOnly;
                _flexDrawing.IsOpenAsReadOnly = false;
                _flexDrawing.IsOpened = false;
                _flexDrawing.DisposeData();
                _flexDrawing.Release();
                if (!wasReadOnly)
                {
                    _flexDrawing.DeleteBackup();
                }
            }
            _ctrl2D = null;
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._alp_Main.Parent = this;
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            this.acSave.CParent = this.components;
            langRes1.SetLRSable(acSave, LRSOption.Ignore);
            langRes1.SetLRSable(this, LRSOption.Ignore);
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>Document of a nailboard (see Doc2DDrawing).</summary>
    public class DocNailboard : Doc2DDrawing
    {
        protected DocNailboard() : this(null, false) { }

        public DocNailboard(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            _docName = Singleton<LRS>.Instance["Nailboard", "Nailboard"];
            Name = "DocNailboard";
            langRes1.ControlClass = "DocNailboard";
        }

        public override ICloneable FlexDataSettings
        {
            get { return ((FlexNailboard)_flexDrawing).Settings; }
            set { ((FlexNailboard)_flexDrawing).Settings = (NailboardSettings)value; }
        }
    }

    /// <summary>Document of a cable drawing (see Doc2DDrawing).</summary>
    public class DocCableDrawing : Doc2DDrawing
    {
        protected DocCableDrawing() : this(null, false) { }

        public DocCableDrawing(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            _docName = Singleton<LRS>.Instance["CableDrawing", "CableDrawing"];
            Name = "DocCableDrawing";
            langRes1.ControlClass = "DocCableDrawing";
        }

        public override ICloneable FlexDataSettings
        {
            get { return ((FlexCableDrawing)_flexDrawing).Settings; }
            set { ((FlexCableDrawing)_flexDrawing).Settings = (CableDrawingSettings)value; }
        }
    }
}
