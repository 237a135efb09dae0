/*
 * Exposes one workdesk document through a wrapper that stores only its ID and looks up the
 * underlying FlexWorkdesk again on each access. HpdAccessBegin checks the API state, the object's
 * existence and the licence, then loads data up to the requested level. HpdAccessEnd drops fully
 * loaded data and copies the ID back. Most properties and methods bracket their work with this
 * pair and translate failures through ExceptionResolver. Opening can restore a backup first and
 * then syncs the grid. Drawing import and dimension regeneration run commands against a designer
 * prepared by the base class.
 */
using System;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Workdesk;
using QUADATO.Harness.API.Settings;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Actuator.Commands.Workdesk;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Exceptions;
using Point3 = QUADATO.Harness.MathLib.Point3;
using WorkdeskSettings = QUADATO.Harness.API.Settings.WorkdeskSettings;
using IControlPath = QUADATO.Harness.ProjectCore.IControlPath;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Holds no FlexWorkdesk reference between calls; every member resolves the live object from
    /// _ID, so a wrapper can outlive the loaded data.
    /// </summary>
    public class Workdesk : Designer
    {
        #region Properties
        public new TextProperty RevisionText
        {
            get
            {
                try
                {
                    // Common is enough for header fields; if the object was already at Full,
                    // HpdAccessEnd below disposes that data too.
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var revisionText = wdesk.RevisionText;
                    HpdAccessEnd(wdesk);
                    return revisionText;
                }
                catch (Exception ex)
                {
                    // The getter passes the not-initialized and invalid-object types to the
                    // resolver, while the setters below pass none.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
            }
            set
            {
                try
                {
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    wdesk.RevisionText = value.Value;
                    // Called while the object is still loaded, before HpdAccessEnd may dispose its
                    // data.
                    AfterChangeProperty(wdesk);
                    HpdAccessEnd(wdesk);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public override TextProperty Path
        {
            get
            {
                try
                {
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var path = wdesk.Path;
                    HpdAccessEnd(wdesk);
                    return path;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
            }
        }

        public override TextProperty CreatedBy
        {
            get
            {
                try
                {
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var author = wdesk.CommonProps.CreatedBy;
                    HpdAccessEnd(wdesk);
                    return author;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
            }
            set
            {
                try
                {
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    wdesk.CommonProps.CreatedBy = value.Value;
                    AfterChangeProperty(wdesk);
                    HpdAccessEnd(wdesk);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public override DateTimeProperty CreatedDate
        {
            get
            {
                try
                {
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var date = wdesk.CommonProps.CreatedDate;
                    HpdAccessEnd(wdesk);
                    return date;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
            }
        }

        public override TextProperty Description
        {
            get
            {
                try
                {
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var description = wdesk.CommonProps.Description;
                    HpdAccessEnd(wdesk);
                    return description;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
            }
            set
            {
                try
                {
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    wdesk.CommonProps.Description = value.Value;
                    AfterChangeProperty(wdesk);
                    HpdAccessEnd(wdesk);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public override DateTimeProperty LastModified
        {
            get
            {
                try
                {
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var modified = wdesk.LastModified;
                    HpdAccessEnd(wdesk);
                    return modified;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
            }
        }

        public override TextProperty LastModifiedBy
        {
            get
            {
                try
                {
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var author = wdesk.LastModifiedBy;
                    HpdAccessEnd(wdesk);
                    return author;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
            }
        }

        /// <summary>
        /// HpdAccessBegin throws rather than returning null, so any successful lookup yields true.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                try
                {
                    var wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Only a missing object maps to false; not-initialized and licensing
                    // exceptions still propagate to the caller.
                    return wdesk != null;
                }
                catch (ObjectInvalidException)
                {
                    return false;
                }
            }
        }
        #endregion

        #region Methods public
        public override void Remove()
        {
            try
            {
                // v projektu odstran cely tenhle workdesk
                FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Deletes the whole document from its project, then raises Project_Refresh so
                // subscribers reload the project view.
                wdesk.Project.DeleteDocument(wdesk);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(FlexProjectFileOpenException), typeof(FlexProjectFileLockedException));
            }
        }

        /// <summary>
        /// Adapts the typed access pair to the document-level hooks the Designer base class calls.
        /// </summary>
        protected override IFlexStudioDocument HpdDocAccessBegin(ApiDataReaderRequest dataRequest)
        {
            return HpdAccessBegin(dataRequest);
        }

        protected override void HpdDocAccessEnd(IFlexStudioDocument hpdObject)
        {
            // The 'as' cast gives null for any other document type, and HpdAccessEnd ignores null.
            HpdAccessEnd(hpdObject as FlexWorkdesk);
        }

        public Workdesk SaveAs(string name)
        {
            // Outside the try, so failures of the lookup itself reach the caller without going
            // through the resolver.
            FlexWorkdesk hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
            FlexWorkdesk newObject;

            try
            {
                if (!hpdObject.IsOpened)
                    throw new FileClosedException("Document is closed.");

                // The undo history is cleared before saving, so commands from before the save
                // cannot be undone afterwards.
                hpdObject.CommandInvoker.ClearHistoryList();
                hpdObject.OnBeforeSaveAs();

                newObject = hpdObject.SaveAs(name);

                // The event carries this wrapper and the source object, not the newly saved copy.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.DocumentOpenedByApi, this, hpdObject);
                hpdObject.OnAfterSaveAs();
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(FileClosedException));
            }

            // Checked after the try, so this OperationFailedException is not passed through the
            // resolver.
            if (newObject == null)
                throw new OperationFailedException();

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh);
            // Returns a wrapper for the new copy's ID; this instance keeps pointing at the
            // original document.
            return new Workdesk(newObject.ID);
        }

        public override string Name
        {
            get
            {
                // Unlike the other getters, lookup failures here propagate without translation.
                FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                string name = wdesk.Name;
                HpdAccessEnd(wdesk);
                return name;
            }
            set
            {
                try
                {
                    FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Renaming goes through the project rather than the Name property so the
                    // project can handle the file itself.
                    wdesk.Project.RenameDocument(wdesk, value);
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(FlexProjectErrorRenamingFile), typeof(FlexProjectFileLockedException), typeof(FlexProjectFileOpenException));
                }
            }
        }

        public void Export(string path)
        {
            try
            {
                FlexWorkdesk wdesk = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Export is allowed only on a closed document; the resolver passes the
                // FileOpenedException through.
                if (wdesk.IsOpened)
                    throw new FileOpenedException("Cannot export from opened document.");

                wdesk.ExportDesigner(path);
                HpdAccessEnd(wdesk);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(FileOpenedException));
            }
        }
        #endregion
        #region Methods internal
        /// <summary>
        /// Checks run in a fixed order: API state, then existence of _ID, then licence, so an
        /// unknown ID reports ObjectInvalidException even without a licence.
        /// </summary>
        internal FlexWorkdesk HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            var wdesk = SelfControler<FlexBaseOrganizer>.FindInstance(_ID) as FlexWorkdesk;
            if (wdesk == null)
                throw new ObjectInvalidException($"Object with this ID ({_ID}) does not exist.");
            if (wdesk != null && !Lamparna.Instance.IsWorkdeskAvailable())
                throw new LicensingErrorException($"Workdesk is not available with current license.");

            // Both enums are compared by their integer values, so their numeric order must match;
            // e.g. an object at Common with a Full request is read again at Full.
            if ((int)wdesk.ReaderStatus < (int)dataRequest)
            {
                // Data already loaded beyond Common is disposed before the new read, so the read
                // starts from the Common level.
                if (wdesk.ReaderStatus > DataReaderStatus.Common)
                    wdesk.DisposeData();

                // The API request is cast straight to the core DataReaderRequest, so the two enums
                // share their numeric values.
                wdesk.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
            }

            return wdesk;
        }

        /// <summary>
        /// Counterpart of HpdAccessBegin; it accepts null so it can run from a finally block after
        /// a failed begin.
        /// </summary>
        internal void HpdAccessEnd(FlexWorkdesk? hpdObject)
        {
            if (hpdObject != null)
            {
                // Full data is released whatever level the caller asked for, while Common data
                // stays loaded.
                if (hpdObject.ReaderStatus == DataReaderStatus.Full)
                    hpdObject.DisposeData();

                // Copies the object's current ID into _ID so later lookups use it.
                _ID = hpdObject.ID;
            }
        }
        #endregion

        /// <summary>
        /// The WdOccsFactory passed to the base class is used there to create workdesk-specific
        /// occurrence wrappers.
        /// </summary>
        internal Workdesk(string id) : base(id, new WdOccsFactory())
        { }

        #region internal abstract props/methods implementation
        internal override ApiCmdRunEnv CommandEnvironment { get => ApiCmdRunEnv.Workdesk; }
        /// <summary>
        /// Extension used by the base class for workdesk template files.
        /// </summary>
        internal override string TemplateFileExtension { get => "hxwdt"; }
        #endregion

        public WorkdeskSettings Settings
        {
            get
            {
                // PrepareDesigner comes from the base class; a new settings wrapper is built on
                // every get, bound to the core settings and the object.
                var wdesk = PrepareDesigner() as FlexWorkdesk;
                return new WorkdeskSettings(wdesk.Settings as QUADATO.Harness.Core.Settings.WorkdeskSettings, wdesk);
            }
        }

        internal override BaseSettings GetSettings() =>
            Settings;

        /// <summary>
        /// A backup is restored before the base class opens the document, and the grid is activated
        /// only after opening succeeds.
        /// </summary>
        public override void Open(bool tryReadOnly = false, bool useBackup = false)
        {
            if (useBackup) RestoreFlexWorkdesk();

            base.Open(tryReadOnly, useBackup);
            ActivateWorkdesk();
        }

        /// <summary>
		/// Imports 2D object to workdesk.
		/// </summary>
		/// <param name="path"> Path to importing file </param>
		/// <param name="position"> X, Y and Z location </param>
		/// <returns> Created occurence of flat 2D </returns>
        public OccWdDrawing ImportDrawing(string path, TransformProperty<LengthProperty> position)
        {
            try
            {
                // Argument validation comes first, so null arguments fail before any file or
                // document access.
                Validations.ValidateNonNullArguments(() => new { path, position });

                var ext = FlexIOBase.GetExtension(path);
                // The extension is checked against ExchangeManager.Import2DExtensions before the
                // file's existence, so a wrong type fails even for a missing file.
                if (!ExchangeManager.Import2DExtensions.Contains(ext))
                    throw new FileExtensionException("Only Dwg and Dxf extensions are supported.");

                if (!FlexIOBase.FileExists(path))
                    throw new FileNotFoundException(path);

                var flexDesigner = PrepareDesigner();

                // The import is executed as a designer command through RunCommand rather than by
                // editing the document directly.
                var cmdImportFlatBase = new CmdD3DImportSymbolR(flexDesigner, path);
                var valueHolders = position.GetValueHolderList();
                // Holders 0, 1 and 2 are taken as X, Y and Z and narrowed to float; a NumVal of
                // 12.5 becomes 12.5f.
                cmdImportFlatBase.FirstPoint = new Point3((float)valueHolders[0].NumVal, (float)valueHolders[1].NumVal, (float)valueHolders[2].NumVal);

                RunCommand(cmdImportFlatBase);
                // The 'as' cast returns null if the command result is not an OccWdDrawing.
                return GetCmdResult(cmdImportFlatBase) as OccWdDrawing;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public void RegenerateActiveDimensions(IControlPath controlPath)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new { controlPath });

                // The designer is prepared for writing because the regeneration command modifies
                // the occurrence.
                var flexDesigner = PrepareDesignerForWriting();

                // Only occurrences implementing IActiveDimensionable are accepted; a missing or
                // unsuitable occurrence both lead to the same exception.
                if (flexDesigner.GetOccurrenceByID(controlPath.ID) is IActiveDimensionable activeDimensionable)
                {
                    CmdD3DRenegerateActDimensions regenerateAD = new(flexDesigner, activeDimensionable);
                    RunCommand(regenerateAD);
                }
                else
                    throw new OccurrenceMissingInDocumentException($"Selected occurrence missing in this workdesk ({Name}).");
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #region helpers

        /// <summary>
        /// Loads the object at Common level so RestoreFlexDocument in the base class can restore it
        /// from backup.
        /// </summary>
        void RestoreFlexWorkdesk()
        {
            // Starts as null so the finally block can call HpdAccessEnd even if the lookup threw.
            FlexWorkdesk flexWorkdesk = null;
            try
            {
                flexWorkdesk = HpdAccessBegin(ApiDataReaderRequest.Common);

                RestoreFlexDocument(flexWorkdesk);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(flexWorkdesk);
            }
        }

        /// <summary>
        /// Builds a new in-memory FlexWorkdesk carrying only the given name, for the base class to
        /// use when it needs a fresh document.
        /// </summary>
        protected override IFlexStudioDocument GetFlexDocument(string name)
        {
            var flexObject = new FlexWorkdesk() { Name = name };

            return flexObject;
        }

        /// <summary>
        /// Loads at Full because the grid is part of the workdesk data; HpdAccessEnd then disposes
        /// that Full data again.
        /// </summary>
        void ActivateWorkdesk()
        {
            var flexWorkdesk = HpdAccessBegin(ApiDataReaderRequest.Full);
            // Grid visibility is updated before the grid parameters are synced.
            flexWorkdesk.WorkdeskData.GlobalGrid.UpdateVisibility();
            flexWorkdesk.SyncGridParams();
            HpdAccessEnd(flexWorkdesk);
        }
        #endregion
    }
}
