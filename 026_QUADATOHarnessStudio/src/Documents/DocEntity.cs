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
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Studio.Controls;

namespace QUADATO.Harness.Studio
{
    /// <summary>
    /// Document of a project entity that has no drawing of its own (variant, report; StudioApp
    /// opens both kinds). Built like DocDesigner and DocProject:
    /// one control over the entity, which the document writes when modified (a closed-entity backup follows a save that
    /// asked for one) and releases on dispose. 2D drawings (Doc2DDrawing) are built on it.
    /// </summary>
    public abstract class DocEntity<T> : BaseStudioDoc where T : FlexEntityBase<T>
    {
        internal const string CTR_ENTITY = "Entity";

        protected T _entity;
        private System.ComponentModel.IContainer components;

        protected DocEntity()
        {
            InitializeComponent();
        }

        protected DocEntity(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            InitializeComponent();
            _selectedID = CTR_ENTITY;
        }

        /// <summary>The control that shows the entity.</summary>
        protected abstract BaseControl CreateEntityControl();

        protected override void OnDI_CreateControls()
        {
            base.OnDI_CreateControls();
            var control = CreateEntityControl();
            control.Dock = DockStyle.Fill;
            _controls.Add(CTR_ENTITY, control);
        }

        /// <summary>The base save runs first; a closed-entity backup follows only a successful save that asked for one.</summary>
        public override bool SaveDocument(bool backup, StringBuilder err, StringBuilder warnings)
        {
            var saved = base.SaveDocument(backup, err, warnings);
            if (saved && backup && StudioSettings.Instance.AutoBackup.Type != AutoBackupType.None)
            {
                this.BackupClosedEntity(_entity);
            }
            return saved;
        }

        /// <summary>Writes the entity.</summary>
        protected virtual bool WriteEntity() => _entity.Write();

        /// <summary>Writes only a modified, opened entity that is not read-only (else NoAction); the licence check comes first.</summary>
        protected override SaveResult InnerSaveDocument()
        {
            if (!this.Modified || _entity == null || !_entity.IsOpened || _entity.IsOpenAsReadOnly)
                return SaveResult.NoAction;
            if (!_entity.CanSaveInNonCommercial())
                return SaveResult.NoLicense;
            if (!WriteEntity())
            {
                FlexMessageBox.Error("Studio", "DocumentCannotBeWritten", _entity.Name);
                return SaveResult.Failure;
            }
            this.Modified = false;
            return SaveResult.Success;
        }

        public override ICommonDocProps FlexDataSource
        {
            get { return _entity; }
            set
            {
                _entity = value as T;
                acSave.Enabled = !_entity.IsOpenAsReadOnly;
                _docName = _entity.Name;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _entity != null)
            {
                // As in DocDesigner: read-only checks are off while disposing; the backup goes unless opened read-only.
                var wasReadOnly = _entity.IsOpenAsReadOnly;
                _entity.IsOpenAsReadOnly = false;
                _entity.IsOpened = false;
                _entity.DisposeData();
                _entity.Release();
                if (!wasReadOnly)
                {
                    _entity.DeleteBackup();
                }
            }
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

    /// <summary>Document of a variant: its settings (see DocEntity).</summary>
    public class DocVariant : DocEntity<FlexVariant>
    {
        protected DocVariant() : this(null, false) { }

        public DocVariant(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            _docName = Singleton<LRS>.Instance["Variant", "Variant"];
            Name = "DocVariant";
            langRes1.ControlClass = "DocVariant";
        }

        protected override BaseControl CreateEntityControl() => new CtrlEntitySettings(_UI, _entity.Settings, ReadOnly);

        public override ICloneable FlexDataSettings
        {
            get { return _entity.Settings; }
            set { _entity.Settings = (VariantSettings)value; }
        }
    }

    /// <summary>Document of a report: its entries and the update command (see DocEntity).</summary>
    public class DocReport : DocEntity<FlexReport>
    {
        protected DocReport() : this(null, false) { }

        public DocReport(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            _docName = Singleton<LRS>.Instance["Report", "Report"];
            Name = "DocReport";
            langRes1.ControlClass = "DocReport";
        }

        protected override BaseControl CreateEntityControl() => new CtrlReport(_UI, _entity, ReadOnly);

        public override ICloneable FlexDataSettings
        {
            get { return _entity.Settings; }
            set { _entity.Settings = (ReportSettings)value; }
        }
    }
}
