/*
 * Two IHpdApiWorker implementations behind HpdApi, picked by HpdApiWorkerFactory according to the
 * caller. The host worker runs inside HarnessProD and mostly raises named events on the
 * EventProvider singleton so the running application opens, closes and saves itself, reading the
 * current project back from FlexProject. The external worker does the work directly: it loads and
 * disposes FlexProject objects, locks, reads and renders documents, writes them and shuts down
 * subsystems. HpdApi stores the project returned by OpenProject in CurrentProject and clears it
 * after CloseProject, which only the external worker keeps as plain state.
 */
using System;
using System.ComponentModel;
using System.IO;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.AppCore;
using FileNotFoundException = QUADATO.Harness.API.Exceptions.FileNotFoundException;

namespace QUADATO.Harness.API.Workers
{
    internal class HarnessProDApiWorker : IHpdApiWorker
    {
        /// <summary>
        /// The getter builds a new Project wrapper from the ID of FlexProject.CurrentProject on
        /// every read, so two reads give distinct objects with the same ID; assignments from HpdApi
        /// are ignored.
        /// </summary>
        public Projects.Documents.Project CurrentProject
        {
            get
            {
                var flexProject = FlexProject.CurrentProject;
                return flexProject is null ? null : new Project(flexProject.ID);
            }
            set
            {
            }
        } 
        
        public Project OpenProject(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(fileName);
            }
            // The extension returned by GetExtension must equal "hxproj" exactly; string.Equals
            // compares case-sensitively.
            if (!FlexIOBase.GetExtension(fileName).Equals("hxproj"))
            {
                throw new FileExtensionException("Project must have hxproj extension.");
            }

            // The host application opens the file in response to this event; the project returned
            // is whatever FlexProject.CurrentProject holds afterwards, or null if nothing was
            // opened.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.ProjectOpenedByHPAPI, this, fileName);

            return CurrentProject;
        }

        public bool CloseProject()
        {
            // Returns false with no project; otherwise raises the close event and reports true
            // only if the host cleared its current project.
            if (CurrentProject == null) return false;

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.ProjectClosedByHPAPI, this);

            return CurrentProject == null;
        }

        public void OpenDocument(IFlexStudioDocument flexEntity, bool readOnly)
        {
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.DocumentOpenedByApi, this, flexEntity);
        }

        public void CloseDocument(Document apiDocument, IFlexStudioDocument hpdObj)
        {
            Singleton<EventProvider>.Instance.InvokeSpecialOnlyEvent(NamedEvents.DocumentClosedByApi, this, hpdObj);
        }

        public void SaveDocument(IFlexStudioDocument hpdObj)
        {
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.DocumentSavedByApi, this, hpdObj);
        }

        public void UpdateReport(FlexReport report)
        {
            // Revisions and read-only reports are not updated, yet the ReportUpdated event is
            // still raised at the end for every report.
            if (!report.IsRevision && !report.IsOpenAsReadOnly)
            {
                if (report.IsOpened)
                {
                    // An opened report goes through BeforeUpdate, Update and AfterUpdate in this
                    // order; a closed one is updated in one call on its file.
                    report.BeforeUpdate();
                    report.Update();
                    report.AfterUpdate();
                }
                else
                {
                    report.UpdateClosedDocument();
                }
            }

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.ReportUpdated, this);
        }

        public bool CloseApi()
        {
            // Returns false, so HpdApi.CloseInternal returns false and leaves Status as
            // Initialized when called from inside the host.
            return false;
        }

        public object Progress(string title, ProgressForm.ObjectDelegate method, params object[] data)
        {
            ProgressForm progressForm = new ProgressForm();
            // Runs the method through a progress form tied to the active application; an Exception
            // returned as result is rethrown to the caller.
            object result = progressForm.Run(title, method, BaseApp.ActiveApplication, data);
            if (result is Exception ex)
                throw ex;

            progressForm.Dispose();
            return result;
        }
    }

    /// <summary>
    /// Worker for external applications, which drives project and document loading itself instead
    /// of delegating to a running host.
    /// </summary>
    internal class ExternalApplicationApiWorker : IHpdApiWorker
    {
        /// <summary>
        /// Plain stored value that HpdApi sets after opening or restoring and clears on close.
        /// </summary>
        public Project CurrentProject { get; set; }

        public Project OpenProject(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new QUADATO.Harness.API.Exceptions.FileNotFoundException(fileName);
            }
            if (!FlexIOBase.GetExtension(fileName).Equals("hxproj"))
            {
                throw new QUADATO.Harness.API.Exceptions.FileExtensionException("Project must have hxproj extension.");
            }

            FlexProject flexProject = null;

            try
            {
                // The library system is switched to read-only before loading and is not switched
                // back in this method.
                LibrarySystem.ReadOnly = true;

                flexProject = FlexProject.OpenProject(fileName);

                // A null result carries no exception of its own, so the load error recorded on
                // FlexProject is thrown instead.
                if (flexProject == null)
                {
                    throw FlexProject.LoadException;
                }
            }
            catch (Exception ex)
            {
                // On any failure, whatever project became current is disposed of data and object
                // and cleared, so a half-loaded project does not remain current.
                FlexProject.CurrentProject?.DisposeData();
                FlexProject.CurrentProject?.Dispose();
                FlexProject.CurrentProject = null;

                throw ex;
            }

            flexProject.IsOpened = true;
            // The project counts as read-only exactly when its files are read-only on disk.
            flexProject.IsOpenAsReadOnly = flexProject.IsFilesystemReadOnly;

            var apiProject = new Project(flexProject.ID);

            // The API wrapper is finished with AfterProjectOpened before it is returned for HpdApi
            // to store as CurrentProject.
            apiProject.AfterProjectOpened();

            return apiProject;
        }

        public bool CloseProject()
        {
            if (CurrentProject == null) return false;

            // Gets the core project behind the API wrapper; a fresh wrapper for the same ID is
            // then used to close every opened document before any global state is cleared.
            var flexProject = CurrentProject.HpdAccessBegin(ApiDataReaderRequest.Common);

            var currentProject = new Project(flexProject.ID);
            currentProject.GetOpenedDocuments()
                .ForEach(n => { n.Close(); });


            // The global current project, the studio settings' project and active document, and
            // the library provider are all reset.
            FlexProject.CurrentProject = null;

            StudioSettings.Instance.Project = null;
            StudioSettings.Instance.ActualDocument = null;

            LibrarySystem.ChangeLibraryProvider(null);

            // The flags are cleared before data disposal and release, then unsaved documents and
            // the shared hashes are cleaned up, and the object is disposed last.
            flexProject.IsOpenAsReadOnly = false;
            flexProject.IsOpened = false;

            flexProject.DisposeData();
            flexProject.Release();

            flexProject.CleanupUnsavedDocuments();
            SelfControler<FlexProject>.ClearAllHashes();

            flexProject?.Dispose();
            return true;
        }

        public void OpenDocument(IFlexStudioDocument hpdObj, bool readOnly)
        {
            bool lockAcquired = false;
            try
            {
                // An already opened document is left as it is, even if the caller asks for a
                // different read-only mode.
                if (hpdObj.IsOpened) return;
                if (!FlexIOBase.FileExists(hpdObj.Path))
                {
                    throw new QUADATO.Harness.API.Exceptions.FileNotFoundException(hpdObj.Path);
                }

                // Lock returns null on success or an error object; a failed lock aborts only
                // writable opens, while read-only opens continue and the document is marked
                // read-only below.
                var error = hpdObj.Lock();
                lockAcquired = error == null;

                if (!readOnly && (error != null))
                    throw new QUADATO.Harness.API.Exceptions.FileLockedException();

                // Any existing view is disposed and cleared before reading, so no old view
                // survives into the fresh read.
                if (hpdObj is FlexBaseOrganizer documentOrg)
                {
                    (documentOrg.CurrentView as IDisposable)?.Dispose();
                    documentOrg.CurrentView = null;
                }

                if (hpdObj.Read(ProjectCore.DataReaderRequest.Full))
                {
                    hpdObj.IsOpened = true;

                    // Revisions always open read-only; other documents are read-only exactly when
                    // the lock failed.
                    if (hpdObj.IsRevision)
                        hpdObj.IsOpenAsReadOnly = true;
                    else
                        hpdObj.IsOpenAsReadOnly = (error != null);

                    var fld = hpdObj as FlexBaseOrganizer;

                    if (fld != null)
                    {
                        (fld.CurrentView as IDisposable)?.Dispose();
                        // Organizers get a new graphics control, their renderables and an
                        // offscreen scene, one render, and a fresh command invoker built with null
                        // arguments.
                        fld.CurrentView = HelperFunctions.GetNewGraphicsControl(fld);

                        HelperFunctions.AddRenderablesToScene(fld);
                        HelperFunctions.SetupOffscreenScene(fld);

                        fld.CurrentView.Render();

                        fld.CommandInvoker = new Core.Commands.CommandInvoker(null, null);
                    }
                }
                else
                {
                    // A failed read throws the recorded project load error, or
                    // OperationFailedException when there is none.
                    throw FlexProject.LoadException ?? new QUADATO.Harness.API.Exceptions.OperationFailedException();
                }
            }
            catch (Exception ex)
            {
                if (hpdObj != null)
                {
                    // On failure the lock is released if it was acquired here or the document was
                    // marked opened, and both flags are reset.
                    if (hpdObj.IsOpened || lockAcquired) hpdObj.Release();
                    hpdObj.IsOpened = hpdObj.IsOpenAsReadOnly = false;
                }

                throw ex.ResolveAllExceptions(new[] { typeof(OpenErrorExceptionL) });
            }
        }

        public void CloseDocument(Document document, IFlexStudioDocument hpdObj)
        {
            try
            {
                // Closed documents are skipped; the API Document does the actual closing of the
                // core object.
                if (!hpdObj.IsOpened) return;
                
                document.CloseFlexDocument(hpdObj);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        public bool CloseApi()
        {
            // The log is written and flushed before plugins, HOOPS Exchange and LRS are shut down,
            // with logging terminated last; returning true lets HpdApi mark the API as Closed.
            Log.Write("Closing API.");
            Log.Flush();

            AppInitialization.TerminatePlugins();
            AppInitialization.TerminateHoopsExchange();
            AppInitialization.TerminateLRS();
            AppInitialization.TerminateLogging();

            return true;
        }

        public void SaveDocument(IFlexStudioDocument hpdObj)
        {
            // A false result from Write is turned into OperationFailedException.
            if (!hpdObj.Write())
            {
                throw new QUADATO.Harness.API.Exceptions.OperationFailedException();
            }
        }

        public void UpdateReport(FlexReport report)
        {
            bool result = true;
            // Unlike the host worker, there is no revision or read-only filter: opened reports use
            // UpdateReport, closed ones UpdateClosedDocument, and a false result throws.
            if (report.IsOpened)
            {
                result = report.UpdateReport();
            }
            else
            {
                result = report.UpdateClosedDocument();
            }

            if (!result)
                throw new OperationFailedException($"Update report failed.");
        }

        public object Progress(string title, ProgressForm.ObjectDelegate method, params object[] data)
        {
            // Runs the method directly on the calling thread without a form; as in the host
            // worker, an Exception returned as result is rethrown.
            object result = method.Invoke(data);
            if (result is Exception ex)
                throw ex;

            return result;
        }
    }
}
