/*
 * Abstract base for project documents. Subclasses supply the underlying IFlexStudioDocument
 * through HpdDocAccessBegin and HpdDocAccessEnd, and the public members wrap those calls,
 * rethrowing failures through ExceptionResolver. Opening, saving and closing go through the HpdApi
 * worker, and Open and Save then attempt a backup that depends on the auto backup setting. Restore
 * can move a backup over the document file before reopening. Save swaps the 3D display driver
 * setting for the preview driver in BeforeSave and keeps the previous value in a field that
 * AfterSave writes back, so the two run as a pair.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Workers;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Projects.Documents
{
    public abstract class Document : ProjectEntity, IUserDefinedProperties
    {
        /// <summary>
        /// Display driver setting captured by BeforeSave so that AfterSave can write it back;
        /// GetDriverTypeForPreview also returns it when the worker is not an external-application
        /// worker.
        /// </summary>
        private ApiDriverType _settingsDriverType;

        public abstract string Name { get; set; }

        public abstract void Remove();

        /// <summary>
        /// Subclasses resolve the flex document for this entity; the request selects how much is
        /// read, Common for state checks and Full for backups and property changes.
        /// </summary>
        protected abstract IFlexStudioDocument HpdDocAccessBegin(ApiDataReaderRequest dataRequest);

        protected abstract void HpdDocAccessEnd(IFlexStudioDocument hpdObject);

        protected abstract IFlexStudioDocument GetFlexDocument(string name);

        #region Constructors
        internal Document(string id) : base(id) { }
        #endregion

        #region Properties
        public bool IsOpened
        {
            get
            {
                try
                {
                    IFlexStudioDocument document = HpdDocAccessBegin(ApiDataReaderRequest.Common);
                    var result = document.IsOpened;
                    HpdDocAccessEnd(document);
                    return result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public bool IsOpenedAsReadOnly
        {
            get
            {
                bool isOpen = false;

                try
                {
                    isOpen = HpdDocAccessBegin(ApiDataReaderRequest.Common).IsOpenAsReadOnly;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return isOpen;
            }
        }

        public bool HasFocus
        {
            get
            {
                try
                {
                    IFlexStudioDocument document = HpdDocAccessBegin(ApiDataReaderRequest.Common);
                    var focus = document.HasFocus;
                    HpdDocAccessEnd(document);
                    return focus;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public virtual bool BackupExists
        {
            get
            {
                IFlexStudioDocument flexStudioDocument = null;

                try
                {
                    flexStudioDocument = HpdDocAccessBegin(ApiDataReaderRequest.Common);
                    // Reports whether a file exists at the document's backup path; the finally
                    // block ends access whether the check succeeds or throws.
                    return FlexIOBase.FileExists(flexStudioDocument.BackupPath);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                finally
                {
                    HpdDocAccessEnd(flexStudioDocument);
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The worker opens the document, read-only if requested, and then a backup is attempted
        /// according to the auto backup setting.
        /// </summary>
        public virtual void Open(bool tryReadOnly, bool useBackup)
        {
            HpdApi.GetInstance().Worker.OpenDocument(HpdDocAccessBegin(ApiDataReaderRequest.Common), tryReadOnly);

            BackupFlexDocument();
        }

        /// <summary>
        /// The backup replaces the file only if the document is closed and the checks in
        /// RestoreFlexDocument pass; the document is reopened either way.
        /// </summary>
        public void Restore(bool tryReadOnly)
        {
            IFlexStudioDocument document = HpdDocAccessBegin(ApiDataReaderRequest.Common);
            RestoreFlexDocument(document);
            HpdDocAccessEnd(document);
            Open(tryReadOnly, true);
        }

        /// <summary>
        /// Fails with FileClosedException on a closed document and refuses read-only access.
        /// Once BeforeSave has run, AfterSave runs even on failure, so the display driver is put
        /// back and a backup attempted.
        /// </summary>
        public virtual void Save()
        {
            // Set just before BeforeSave, so AfterSave runs only once the driver setting may have
            // been swapped; a closed or read-only document fails before any swap.
            bool beforeSaveRun = false;
            try
            {
                IFlexStudioDocument document = HpdDocAccessBegin(ApiDataReaderRequest.Common);
                if (!document.IsOpened)
                    throw new FileClosedException(@"Document is not opened.");

                // Throws for a plain read-only document; a document read-only because of a running
                // backup is waited on for up to about five seconds.
                ResolveReadOnlyDocument(document);
                beforeSaveRun = true;
                BeforeSave(document);
                HpdApi.GetInstance().Worker.SaveDocument(document);
                
                // Raised only after the worker's save has returned without throwing.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.EntitySaved, null);

                HpdDocAccessEnd(document);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                if (beforeSaveRun)
                    AfterSave();
            }
        }

        public void Close()
        {
            HpdApi.GetInstance().Worker.CloseDocument(this, HpdDocAccessBegin(ApiDataReaderRequest.Common));
        }

        internal virtual void CloseFlexDocument(IFlexStudioDocument document)
        {
            // The read-only flag is captured before it is cleared, because the backup is deleted
            // only for documents that were opened with write access; closing a read-only document
            // leaves the backup file in place.
            bool readOnly = document.IsOpenAsReadOnly;
            document.IsOpenAsReadOnly = false;
            document.IsOpened = false;
            document.DisposeData();
            document.Release();
            if (!readOnly)
            {
                document.DeleteBackup();
            }
        }

        internal override void AfterChangeProperty(IFlexStudioDocument document)
        {
            // Project_Refresh is raised with the document, and the current view is re-rendered
            // only when the document is a FlexBaseOrganizer that has one.
            var organizer = document as FlexBaseOrganizer;

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, document);

            organizer?.CurrentView?.Render();
        }

        internal virtual void ChangeUserDefinedProperties(object sender, ListChangedEventArgs e)
        {
            var document = HpdDocAccessBegin(ApiDataReaderRequest.Full);

            // Replaces the property list with the changed one, which becomes null if the sender is
            // not an IList<UserDefinedProperty>, then refreshes and re-renders like
            // AfterChangeProperty.
            UserDefinedProperties = sender as IList<UserDefinedProperty>;

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, document);
            (document as FlexBaseOrganizer)?.CurrentView?.Render();
        }

        internal void ResolveReadOnlyDocument(IFlexStudioDocument doc)
        {
            if (doc.IsOpenAsReadOnly && !doc.IsReadOnlyFromBackup)
            {
                throw new FileOpenedAsReadOnlyException("The document '" + doc.Name + "' is open in read-only mode. Get the exclusive access to make any change in the document.");
            }

            // The count tracks elapsed milliseconds: each pass sleeps 100 ms and adds 100, so
            // after 50 sleeps it reaches 5000 and the next check throws, about five seconds after
            // waiting began.
            int count = 0;
            while (doc.IsReadOnlyFromBackup)
            {
                if (count >= 5000)
                {
                    throw new FileOpenedAsReadOnlyException("The document '" + doc.Name + "' is in read-only mode, because the backup creating is in progress.");
                }

                Thread.Sleep(100);
                count += 100;
            }
        }

        private void BeforeSave(IFlexStudioDocument flexStudioDocument)
        {
            // The current driver is stored first, so GetDriverTypeForPreview returns this same
            // value for non-external workers and leaves the setting unchanged;
            // external-application workers switch to Image.
            _settingsDriverType = (QUADATO.Harness.API.Common.Enums.ApiDriverType)StudioSettings.Instance.GraphicsSettings3D.DisplayDriver;
            StudioSettings.Instance.GraphicsSettings3D.DisplayDriver = (QUADATO.Harness.Core.Graphicals.DriverType)(GetDriverTypeForPreview());

            // In designer documents, running and suspended commands are stopped and the view is
            // re-rendered before the worker saves.
            if (flexStudioDocument is FlexBaseDesigner designer)
            {
                designer.CommandInvoker.KillAllRunningAndSuspendedCommands(null);
                designer.CurrentView.Render();
            }
        }

        internal ApiDriverType GetDriverTypeForPreview()
        {
            // Before any save the field holds the enum's default value, so that is what
            // non-external workers get here.
            if (HpdApi.GetInstance().Worker is ExternalApplicationApiWorker)
            {
                return ApiDriverType.Image;
            }
            else
            {
                return _settingsDriverType;
            }
        }
        
        private void AfterSave()
        {
            // Runs from Save's finally block, so an exception thrown by the backup replaces any
            // exception already propagating from Save.
            StudioSettings.Instance.GraphicsSettings3D.DisplayDriver = (QUADATO.Harness.Core.Graphicals.DriverType)_settingsDriverType;

            BackupFlexDocument();
        }
        
        protected bool RestoreFlexDocument(IFlexStudioDocument flexEntity)
        {
            // Returns false when the document is opened, when no backup file exists, when the
            // probe lock returns non-null, when CheckBackup rejects the backup, or when the
            // delete, move or read throws.
            bool succeeded = false;
            if (flexEntity.IsOpened)
            {
                return succeeded;
            }

            var backupPath = flexEntity.BackupPath;
            if (FlexIOBase.FileExists(backupPath))
            {
                var allow = true;

                // The probe lock is released at once; only whether it returned a non-null result
                // matters.
                var lockInfo = flexEntity.Lock();
                flexEntity.Release();

                if (lockInfo != null)
                {
                    allow = false;
                }
                
                if (allow)
                {
                    Log.WriteVerbose("RestoreEntity, Type: {0}, Name: {1}", flexEntity.ToString(), flexEntity.Name);

                    if (CheckBackup(flexEntity))
                    {
                        // Lock the document unless it is opened as read-only
                        lockInfo = !flexEntity.IsOpenAsReadOnly ? flexEntity.Lock() : null;
                        // Null, as for read-only documents, or an empty lock result both allow the
                        // restore to proceed.
                        if (String.IsNullOrEmpty(lockInfo))
                        {
                            try
                            {
                                // The current file is deleted before the backup is moved onto its
                                // path with UPDATE mode, and then the full data is reread;
                                // exceptions are logged and leave succeeded false.
                                flexEntity.Delete();
                                FlexIOBase.MoveFile(backupPath, flexEntity.Path, OVER_MODE.UPDATE);
                                succeeded = flexEntity.Read(DataReaderRequest.Full);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteException(ex);
                            }
                        }
                        flexEntity.Release();
                    }
                }
            }

            return succeeded;
        }

        private bool CheckBackup(IFlexStudioDocument flexEntity)
        {
            // Validation runs on a separate flex document fetched by name, which is disposed after
            // the check.
            var doc = GetFlexDocument(flexEntity.Name);
            var result = doc.CheckBackup();
            doc.Dispose();
            return result;
        }

        protected bool BackupFlexDocument()
        {
            // When auto backup is off, false is returned without touching the document; otherwise
            // the result of Backup(false) is returned.
            if (StudioSettings.Instance.AutoBackup.Type == AutoBackupType.None)
            {
                return false;
            }

            IFlexStudioDocument flexStudioDocument = null;
            
            try
            {
                flexStudioDocument = HpdDocAccessBegin(ApiDataReaderRequest.Full);
                return flexStudioDocument.Backup(false);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdDocAccessEnd(flexStudioDocument);
            }
        }
        #endregion

        #region Operators

        public static bool operator ==(Document document1, Document document2)
        {
            // Two references to the same object, or two nulls, are equal; a null left side with a
            // non-null right side is not; everything else goes to Equals.
            if (ReferenceEquals(document1, document2))
                return true;

            if (document1 is null)
                return false;

            return document1.Equals(document2);
        }

        public static bool operator !=(Document document1, Document document2)
        {
            return !(document1 == document2);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Document document))
                return false;

            // Two documents are equal when both resolve to the same flex document under ==.
            var documentAccess = HpdDocAccessBegin(ApiDataReaderRequest.Common);
            var hpdDocument = document.HpdDocAccessBegin(ApiDataReaderRequest.Common);
            return documentAccess == hpdDocument;
        }

        public override int GetHashCode()
        {
            // Only ID feeds the hash, offset by 19 * 31 = 589; unchecked lets the addition wrap
            // instead of throwing on overflow.
            return unchecked((19 * 31) + ID.GetHashCode());
        }
        #endregion
    }
}
