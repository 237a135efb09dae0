/*
 * Adds studio behaviour on top of the file document, built around a data source and a settings
 * object that are both null here for subclasses to replace. Activation hands the settings object
 * to StudioSettings as the current document (null for project settings), sets the data source's
 * focus flag and then raises the studio activation event; deactivation clears the flag. A separate
 * settings-modified flag feeds the shared modified flag and is re-synced from it on each modify
 * change. Closed writable entities are backed up on a BackgroundWorker that marks them read-only
 * and disables saving while the backup runs.
 */
using System.ComponentModel;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common;
using System;

namespace QUADATO.Harness.AppCore.Documents
{
    public class BaseStudioDoc : BaseFileDoc, IStudioDoc
    {
        /// <summary>
        /// Settings-modified flag, kept in step with base._modified by AfterModifyChanged and
        /// raised through ModifiedSettings.
        /// </summary>
        private bool _modifiedSetting;
        /// <summary>
        /// Constructor for LRS and special functions
        /// </summary>
        public BaseStudioDoc()
        {
            _lrs_Namespace = "Studio";
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        public BaseStudioDoc(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            _lrs_Namespace = "Studio";
        }

        /// <summary>
        /// Null here, and assignment is ignored; ReadOnly, PDMdocument and the focus handling test
        /// it by type, so with these defaults the document is never read-only and no focus flag is
        /// set.
        /// </summary>
        public virtual ICommonDocProps FlexDataSource
        {
            get { return null; }
            set { }
        }

        /// <summary>The document's object in the project (the organizer it shows): the main form finds an open document by its ID.</summary>
        public virtual object PDMdocument
        {
            get { return FlexDataSource; }
        }

        public virtual ICloneable FlexDataSettings
        {
            get
            {
                return null;
            }
            set { }
        }

        public bool ModifiedSettings
        {
            get
            {
                return _modifiedSetting;
            }
            set
            {
                // Setting true also marks the whole document modified and calls the base
                // notification directly, so this class's override does not run; setting false only
                // clears this flag and leaves base._modified as it is.
                _modifiedSetting = value;
                if (value)
                {
                    base._modified = value;
                    base.AfterModifyChanged();
                }
            }
        }
              
        protected override void OnDI_CreateControls()
        {
            langRes1.ControlClass = "StudioDocument";
            // Project settings are not passed on as the current document, as in ActivateDocument.
            if (!(FlexDataSettings is ProjectSettings))
                StudioSettings.Instance.ActualDocument = FlexDataSettings;
            base.OnDI_CreateControls();
        }

        protected override void AfterModifyChanged()
        {
            // Copies the shared flag, so each time the modified state is reported the settings
            // flag follows it, including being cleared.
            _modifiedSetting = base._modified;
            base.AfterModifyChanged();
        }

        public override bool ReadOnly
        {
            get
            {
                if (FlexDataSource is IProjectFilesAgent tb)
                    return tb.IsOpenAsReadOnly;
                return false;
            }
        }

        protected override string GetDocumentName()
        {
            // For example "Plan" with changes gives "Plan*"; a read-only "Plan" gives "Plan ["
            // plus the localized ReadOnly text plus "]", with no star even if modified.
            return ReadOnly ? _docName + " [" + Singleton<LRS>.Instance["ReadOnly", "ReadOnly"] + "]" : _docName + (Modified ? "*" : "");
        }

        protected override void ActivateDocument()
        {
            if (FlexDataSettings is ProjectSettings)
                StudioSettings.Instance.ActualDocument = null;
            else
                StudioSettings.Instance.ActualDocument = FlexDataSettings;
            if (FlexDataSource is IFlexStudioDocument fs)
            {
                fs.HasFocus = true;
            }
            base.ActivateDocument();
            // Raised only after the settings, the focus flag and the base activation are done.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.OnAfterStudioDocActivate, this);
        }

        protected override void DeActivateDocument()
        {
            if (FlexDataSource is IFlexStudioDocument fs)
            {
                fs.HasFocus = false;
            }

            base.DeActivateDocument();
        }

        public virtual void BackupClosedEntity(IProjectFilesAgent flexEntity)
        {
            // Null or read-only entities are not backed up.
            if (flexEntity != null && !flexEntity.IsOpenAsReadOnly)
            {
                using (BackgroundWorker ThreadWorker = new BackgroundWorker())
                {
                    ThreadWorker.DoWork +=
                        ThreadWorker_DoWork;
                    ThreadWorker.RunWorkerCompleted +=
                        ThreadWorker_RunWorkerCompleted;
                    ThreadWorker.RunWorkerAsync(flexEntity);
                }
            }
        }

        // This event handler is where the time-consuming work is done.
        private void ThreadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var myTable = (IProjectFilesAgent)e.Argument;
            // Marks the entity read-only, flagged as caused by the backup, and disables saving and
            // the draw-check button while Backup(false) runs; the finally block undoes these in
            // reverse order.
            myTable.IsReadOnlyFromBackup = true;
            myTable.IsOpenAsReadOnly = true;
            acSave.Enabled = false;
            Singleton<EventProvider>.Instance.InvokeSpecialOnlyEvent(NamedEvents.OnEnableDrawCheckButton, this, false);
            // Even if the backup throws, saving and the read-only flags are restored.
            try
            {
                myTable.Backup(false);
            }
            finally
            {
                Singleton<EventProvider>.Instance.InvokeSpecialOnlyEvent(NamedEvents.OnEnableDrawCheckButton, this, true);
                acSave.Enabled = true;
                myTable.IsOpenAsReadOnly = false;
                myTable.IsReadOnlyFromBackup = false;
            }

            // Assign the result of the computation
            // to the Result property of the DoWorkEventArgs
            // object. This is will be available to the 
            // RunWorkerCompleted eventhandler.
            e.Result = true;

        }

        // This event handler deals with the results of the
        // background operation.
        private void ThreadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
