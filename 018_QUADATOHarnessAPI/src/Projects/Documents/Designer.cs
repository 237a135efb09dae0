using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Projects.Documents.Camera;
using QUADATO.Harness.API.Settings;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Commands;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using DirectoryNotFoundException = QUADATO.Harness.API.Exceptions.DirectoryNotFoundException;
using IControlPath = QUADATO.Harness.ProjectCore.IControlPath;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Designer document.
    /// </summary>
    public abstract partial class Designer : GraphicDocument
    {
        /// <summary>Gets an angle with value 0.0 degrees.</summary>
        private readonly AngleProperty ZeroAngle = new AngleProperty(0.0, Unit.Degree);

        internal Designer(string id, Base3DOccsFactory occFactory) : base(id, occFactory)
        {
        }
        /// <summary>
        /// Settings of the current designer document.
        /// <para/>
        /// This property can be used only in a session with a document open.
        /// Throws InvalidDesignTimeAccessException if the term property is used inappropriately.
        /// </summary>
        public DesignerSettings Settings
        {
            get
            {
                // A null result means the settings are not DesignerSettings.
                return GetSettings() as DesignerSettings;
            }
        }

        /// <summary>
        /// Camera of the current designer document.
        /// <para/>
        /// This property can be used only in a session with a document open.
        /// Throws InvalidDesignTimeAccessException if the term property is used inappropriately.
        /// </summary>
        public Camera3D Camera
        {
            get
            {
                // A new camera wrapper is built on each call; the value is null while the document
                // is closed.
                return IsOpened ? new Camera3D(this) : null;
            }
        }

        /// <summary>
        /// Tasks information of the current designer document.
        /// <para/>
        /// This property can be used only in a session with a designer document open.
        /// Throws InvalidDesignTimeAccessException if the term property is used inappropriately.
        /// </summary>
        public TasksController Tasks
        {
            get
            {
                // A new controller is built on each call; the value is null while the document is
                // closed.
                return IsOpened ? new TasksController(this) : null;
            }
        }

        /// <summary>
        /// Command environment of the document.
        /// </summary>
        internal abstract ApiCmdRunEnv CommandEnvironment { get; }

        /// <summary>
        /// Active electrical configuration in the current document.
        /// <para/>
        /// Null means that no electrical configuration is marked as active.
        /// <para/>
        /// This property can be used only in a session with a document open.
        /// </summary>
        public ElectricalConfigurationInfo ActiveElectricalConfiguration
        {
            get
            {
                try
                {
                    ElectricConfiguration cfg = PrepareDesigner().GetCurrentElectricalConfig();
                    // The core configuration is copied into an info object, so later changes to
                    // the configuration do not show up in it.
                    return cfg == null ? null : new ElectricalConfigurationInfo(cfg.Id, cfg.Name, cfg.Description, cfg.PartName, cfg.ElOptions);
                }
                catch (Exception e)
                {
                    // Every exception is passed through the resolver so callers get API exception
                    // types; the other public members do the same.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Change the electrical configuration of the harness. 
        /// Only one electrical configuration can be active at same time.
        /// </summary>
        /// <param name="electricalConfiguration">Electrical configuration that will be active.</param>
        public void ChangeElectricalConfiguration(ElectricalConfigurationInfo electricalConfiguration)
        {
            try
            {
                FlexDesigner designer = PrepareDesignerForWriting();

                ElectricConfiguration configuration = null;
                if (electricalConfiguration == null)
                {
                    // Null stands for "no configuration": a stand-alone configuration object is
                    // built here rather than looked up, and the change command is still run with
                    // it.
                    configuration = new ElectricConfiguration("Not specified", "", "AllConfigurations", null);
                }
                else
                {
                    configuration = designer.GetElectricalConfig(electricalConfiguration.Id);
                    // A non-null argument must match a configuration known to this designer by ID;
                    // a matching ID alone is enough.
                    if (configuration == null)
                    {
                        throw new ArgumentException("Selected electrical configuration is not valid for this designer.");
                    }
                }

                CmdD3DChangeConfiguration command = new CmdD3DChangeConfiguration(designer, configuration);
                command.Execute();
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Adds a control point representing a clip for terminal strips. 
        /// The clips are distributed along the terminal strip during export (DXF, GAEB, ...).
        /// </summary>
        /// <returns>The new clip.</returns>
        public IOccTerminalStrip AddTerminalStrip()
        {
            try
            {
                // The terminal strip is placed through PrepareDesigner, not the writing variant
                // that the other editing methods use.
                CmdD3DPlaceTerminalStrip command = new CmdD3DPlaceTerminalStrip(PrepareDesigner());
                RunCommand(command);
                // A null result means the created occurrence is not an IOccTerminalStrip.
                return OccFactory.GetApiOccurrence(command.CreatedOccurrence) as IOccTerminalStrip;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Indicates whether the occurrence is visible in the given electrical configuration.
        /// </summary>
        /// <param name="occurrence">Occurrence whose properties are to be found.</param>
        /// <param name="electricalConfiguration">The electrical configuration.</param>
        /// <returns>Based on all options of the occurrences.</returns>
        public bool IsOccurrencePartOfConfiguration(IOccurrence occurrence, ElectricalConfigurationInfo electricalConfiguration)
        {
            try
            {
                FlexDesigner designer = PrepareDesigner();

                // The API occurrence is looked up by ID in this designer, so an occurrence from
                // another document is reported as missing.
                var occ = designer.GetOccurrenceByID(occurrence.ID);
                if (occ == null)
                {
                    throw new OccurrenceMissingInDocumentException($"No occurrence with ID '{occurrence.ID}' exists in this designer.");
                }

                // An unknown configuration ID gives false rather than an exception, unlike an
                // unknown occurrence, which throws.
                ElectricConfiguration configuration = designer.GetElectricalConfig(electricalConfiguration.Id);
                return configuration == null ? false : occ.IsPartOfConfiguration(configuration);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Indicates whether the occurrence is visible in the current electrical configuration.
        /// </summary>
        /// <param name="occurrence">Occurrence whose properties are to be found.</param>
        /// <returns>Based on all options of the occurrences.</returns>
        public bool IsOccurrencePartOfActiveConfiguration(IOccurrence occurrence)
        {
            try
            {
                FlexDesigner designer = PrepareDesigner();

                var occ = designer.GetOccurrenceByID(occurrence.ID);
                if (occ == null)
                {
                    throw new OccurrenceMissingInDocumentException($"No occurrence with ID '{occurrence.ID}' exists in this designer.");
                }

                return designer.IsPartOfConfiguration(occ);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }


        /// <summary>
        /// Deletes an occurrence in the designer. The deleted occurrence is marked invalid and cannot be used anymore.
        /// </summary>
        /// <param name="occurrence">The occurrence to be deleted.</param>
        public void DeleteOccurrence(IOccurrence occurrence)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { occurrence });
                
                // An occurrence that is already invalid, such as one deleted earlier, is ignored
                // without error, so deleting twice is allowed.
                if (!occurrence.IsValid)
                {
                    return;
                }
                
                // Environment occurrences are rejected before the designer is prepared for
                // writing, so this check does not need write access.
                if (occurrence is IEnvironmentOccurrence)
                {
                    throw new ArgumentException("Cannot delete an environment occurrence.");
                }

                FlexDesigner designer = PrepareDesignerForWriting();

                // The core occurrence is passed through the delete filter, which may change the
                // set that is actually deleted; the command then works on that filtered set and
                // not on the single occurrence given.
                var occurrences = CmdDeleteOcc.FilterOccBeforeDelete(designer, new[] { designer.GetOccurrenceByID(occurrence.ID) });

                CmdDeleteOcc command = new CmdDeleteOcc(designer, designer.CurrentView, occurrences, true);

                RunCommand(command);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Returns all occurrences of the core part in the designer.
        /// </summary>
        public override IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            try
            {
                FlexDesigner designer = PrepareDesigner();
                IEnumerable<BaseOccurrence> apiOccs = designer.GetOrganizerOccurrences().Select(o => OccFactory.GetApiOccurrence(o));
                // Designer access ends before the result is returned, but the Select projection is
                // lazy, so the occurrences are converted only when the caller enumerates the
                // result.
                HpdAccessEnd(designer);
                // Occurrences that the factory cannot map to an API occurrence come back as null
                // and are dropped here, together with environment occurrences, which
                // GetEnvironmentOccurrences returns instead.
                return apiOccs.WhereNotNull().WhereNotIsType(typeof(IEnvironmentOccurrence));
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        public override IEnumerable<BaseOccurrence> GetEnvironmentOccurrences()
        {
            try
            {
                FlexDesigner designer = PrepareDesigner();
                // Environment occurrences and active dimension style occurrences are merged with
                // Union, so an occurrence found by both queries is returned once. As in
                // GetAllOccurrences, the conversion runs only when the result is enumerated.
                IEnumerable<BaseOccurrence> apioccs = designer.GetOrganizerOccurrencesIs<BaseEnvOccWsp, ProjectCore.Occurrences.BaseOccurrence>().Union(designer.GetOrganizerOccurrencesIs<OccActiveDimensionStyle, ProjectCore.Occurrences.BaseOccurrence>()).Select(o => OccFactory.GetApiOccurrence(o));
                HpdAccessEnd(designer);
                return apioccs;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        /// <summary>
        /// Gets all materials' names of predefined materials and the materials from the material library.
        /// </summary>
		public List<string> GetAllMaterialsNames()
        {
            List<string> allMaterialsNames = new List<string>();
            allMaterialsNames.AddRange(Material.GetPredefinedMaterials().Select(m => m.Name));
            // When no library provider is active, only the predefined material names are returned.
            // Names are not deduplicated, so a library material that shares a name with a
            // predefined one appears twice.
            allMaterialsNames.AddRange(LibrarySystem.Provider?.GetAllMaterials().Select(m => m.Name) ?? Enumerable.Empty<string>());
            return allMaterialsNames;
        }
        /// <summary>
        /// Opens the document to allow it's modification via API.
        /// </summary>
        public override void Open(bool tryReadOnly, bool useBackup)
        {
            base.Open(tryReadOnly, useBackup);
            var origDoc = HpdDocAccessBegin(ApiDataReaderRequest.Common);
            FlexDesigner designer = origDoc as FlexDesigner;

            // A transient hide/show command factory is registered under this designer's ID. The
            // lambda captures the designer obtained here, so each resolved command works on that
            // designer's current view.
            SimpleIoCContainer.Register(typeof(ICmdHideShow<ProjectCore.Occurrences.BaseOccurrence>), LifeDefinition.Transient, () => new CmdHideShow<ProjectCore.Occurrences.BaseOccurrence>(designer.CurrentView, Enumerable.Empty<ProjectCore.Occurrences.BaseOccurrence>(), true), designer.ID);

            HpdDocAccessEnd(origDoc);
        }

        /// <summary>
        /// Replaces an occurrence according to the given library part.
        /// </summary>
        /// <typeparam name="T">BaseLibraryPart derived type</typeparam>
        /// <param name="occurrence">the replaceable occurrence</param>
        /// <param name="libraryPart">the new library part</param>
        /// <returns>The new occurrence.</returns>
        public ILibraryOccurrence ReplaceOccurrence<T>(IReplaceable<T> occurrence, T libraryPart)
            where T : BaseLibraryPart
        {
            try
            {
                var occ = (BaseOccurrence)occurrence;
                // Full access to the replaced occurrence is taken before the designer is prepared
                // for writing and is handed to the replace command. It is released when the method
                // leaves, after the new occurrence has been converted on the success path.
                var guvid = occ.HpdAccessBegin(ApiDataReaderRequest.Full);
                try
                {
                FlexDesigner designer = PrepareDesignerForWriting();

                // The library part's GUID and version are copied into the core GUID/version type
                // that the replace command expects.
                var gv = new Core.Common.GUIDVer(libraryPart.GuidVer.GUID, libraryPart.GuidVer.Version);

                var repCmd = QUADATO.Harness.Actuator.Commands.StudioCMDFactory.GetRePlaceCommand(guvid, designer, null, gv);
                RunCommand(repCmd);
                // A failed replace is reported with the command's own failure message.
                if (repCmd.Status == QUADATO.Harness.Core.Commands.CommandStatus.FINISHED_UNSUCCESSFUL)
                {
                    throw new OperationFailedException(repCmd.FailMessage);
                }
                else
                {
                    var createdOcc = repCmd.CreatedOccurrence;
                    ILibraryOccurrence createdApiOcc = OccFactory.GetApiOccurrence(createdOcc) as ILibraryOccurrence;
                    return createdApiOcc;
                }
                }
                finally
                {
                    occ.HpdAccessEnd(guvid);
                }
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Add a loop on a continuous control point which is not a loop.
        /// </summary>
        /// <param name="controlPoint">A control point of type IOccContinuousControlPoint.</param>
        public IOccLoop PlaceLoop(IOccContinuousControlPoint controlPoint)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { controlPoint });

                FlexBaseOrganizer designer = PrepareDesignerForWriting();

                var occ = designer.GetOccurrenceByID(controlPoint.ID) as OccControlPoint;

                CmdD3DPlaceLoopOnControlPointR comm = new CmdD3DPlaceLoopOnControlPointR(designer);
                // The control point is passed to the command as its input occurrence. The command
                // status is checked afterwards, so a rejected control point ends in
                // OperationFailedException.
                comm = comm.WithInput((OccurrenceInput)occ);
                RunCommand(comm);

                if (comm.Status != QUADATO.Harness.Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException();
                }  
                
                // The loop is not a direct result of the outer command; it is taken from the first
                // finished placement sub-command. If there is none, null is passed to the factory.
                var cmd = comm.FinishedCmds.OfType<CmdD3DPlaceLibPartBaseR>().FirstOrDefault();
                var loop = cmd?.CreatedOccurrence;

                return OccFactory.GetApiOccurrence(loop) as IOccLoop;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Gets all supported file formats which can be used to export 3D model. The return values are formats file extensions.
        /// </summary>
        public static IEnumerable<string> Supported3DExportFormats => ExchangeManager.Export3DExtensions;


        /// <summary>
        /// Exports 3D model. The method does not return a list of named Exported3DFile. The list returns a file path value:
        /// c:\Data\filename.step, c:\Data\filename.ply, c:\Data\filename.stl, c:\Data\filename.wrl, c:\Data\filename.amf.
        /// </summary>
        /// <param name="exportType">Type of export.</param>
        /// <param name="directoryPath">Path to directory where exported files will be saved.</param>
        /// <param name="fileName">File name of exported files. If is null or is empty, file name will be hostPath (file path of the host designer file path) string</param>
        public void Export3DFile(ApiExport3DFileType exportType, string directoryPath, string fileName = null)
        {
            try
            {
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { directoryPath });

                if (!Directory.Exists(directoryPath))
                {
                    throw new DirectoryNotFoundException("Cannot find dir: " + directoryPath);
                }

                // The licence is checked after the directory has been validated, so a missing
                // directory is reported first.
                CheckLicense();

                FlexDesigner designer = PrepareDesigner();
                
                // Only null falls back to the designer name; an empty string is kept as given and
                // produces a file name made of just the extension.
                if (fileName == null)
                {
                    fileName = designer.Name;
                }

                // The extension for the export type must be in the list of supported 3D export
                // extensions, otherwise FileExtensionException is thrown before any file is
                // written.
                string extension = exportType.GetExtension();
                if (!Supported3DExportFormats.Contains(extension))
                {
                    throw new FileExtensionException($"'{extension}' is not supported.");
                }

                // For example, a directory of c:\Data, a file name of harness and the extension
                // step give c:\Data\harness.step.
                string filePath = System.IO.Path.Combine(directoryPath, fileName + "." + extension);

                CmdD3DExportGraphics comm = new CmdD3DExportGraphics(designer, filePath, false);
                // The export command goes straight through the designer's command invoker instead
                // of RunCommand.
                designer.CommandInvoker.ExecuteCommand(comm);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Throws LicensingErrorException when the licence check fails; the export needs it.
        /// </summary>
        private static void CheckLicense()
        {
            if (!Core.Lampy.Lamparna.Instance.JePRC())
            {
                throw new LicensingErrorException("CAD Translator has not been installed.");
            }
        }

        /// <summary>
        /// Copies the shape of one loop into another loop.
        /// </summary>
        /// <param name="sourcePath">Path of the loop that serves as a shape source.</param>
        /// <param name="targetPath">Path of the loop whose shape will be changed.</param>
        public void CopyShapeTo(IControlPath sourcePath, IControlPath targetPath)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { sourcePath, targetPath });

                FlexDesigner designer = PrepareDesignerForWriting();
                // Ribbon cables are turned away on the API interfaces before their core
                // occurrences are looked up.
                if (sourcePath is IOccRibbonCable || targetPath is IOccRibbonCable)
                {
                    throw new ArgumentException("This command is not allowed for ribbon cables.");
                }
                var sourcePathOcc = designer.GetOccurrenceByID(sourcePath.ID);
                var targetPathOcc = designer.GetOccurrenceByID(targetPath.ID);

                // Both occurrences are checked by the commands' own tests before the selection is
                // touched, so an invalid argument leaves the user's selection as it was.
                if (!CmdD3DCopyRoute.TestOcc(new[] { sourcePathOcc }))
                {
                    throw new ArgumentException("sourcePath occurrence cannot be used for this command.");
                }
                if (!CmdD3DPasteRoute.TestOcc(designer, targetPathOcc))
                {
                    throw new ArgumentException("targetPath occurrence cannot be used for this command.");
                }
                // The current selection is saved here because the copy and paste commands act on
                // the selection set, which is cleared and refilled below; the saved items are
                // added back once the paste has run.
                var selected = designer.SelectSet.ToArray();
                designer.SelectSet.Clear();

                // The copy command reads its source from the selection, so the source path has to
                // be the only selected occurrence when it runs.
                designer.SelectSet.Add(sourcePathOcc);
                CmdD3DCopyRoute cmdCopy = new CmdD3DCopyRoute(designer);
                RunCommand(cmdCopy);

                // The paste command reads its target from the selection, so the source is removed
                // first; otherwise both paths would be selected when the paste runs.
                designer.SelectSet.Clear();
                designer.SelectSet.Add(targetPathOcc);

                CmdD3DPasteRoute cmdPaste = new CmdD3DPasteRoute(designer, (QUADATO.Harness.Core.CmdRunEnv)CommandEnvironment);
                RunCommand(cmdPaste);

                // The earlier selection is added back only when both commands finish without
                // throwing; on an exception the selection keeps the target path instead.
                selected.ForEach(o => designer.SelectSet.Add(o));
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Places a new cable tie or changes the distance of the existing tie based on its neighbouring nonspecial ties.
        /// </summary>
        /// <param name="cableTie">Cable tie that is serving as a reference for the new position.</param>
        /// <param name="distance">The new distance between ties.</param>
        /// <returns>The created cable ties.</returns>
        public IEnumerable<IOccCableTie> RepeatCableTie(IOccCableTie cableTie, LengthProperty distance)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { cableTie, distance });
                FlexDesigner designer = PrepareDesignerForWriting();

                // The API tie is resolved to a core tie by ID; any result that is not an OccTie
                // becomes null.
                var tieOcc = designer.GetOccurrenceByID(cableTie.ID) as OccTie;

                distance.Convert(Unit.Meter);
                CmdD3DRepeatTieDynamic comm = new CmdD3DRepeatTieDynamic(designer, tieOcc, (float)distance.Value);

                RunCommand(comm);
                // Anything other than an OK status is reported as a failure without a message.
                if (comm.Status != QUADATO.Harness.Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException();
                }

                // The created ties are converted lazily, when the caller enumerates the result;
                // every converted occurrence is expected to be an IOccCableTie, or the cast
                // throws.
                return comm.CreatedTies.Select(t => OccFactory.GetApiOccurrence(t)).Cast<IOccCableTie>(); 
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }


        /// <summary>
        /// Auto-place attached parts to existing tie or jumper occurrence. The parts must be already part of library part (inserted part).
        /// </summary>
        /// <param name="autoAttachPartsSettings">Auto-place parts parameters.</param>
        /// <returns>List of pairs of occurrence that were successfully auto-attached.
        /// If a part is already placed on occurrence, than this information is returned as 'Failed' without notice behind failure.</returns>
        public IEnumerable<AutoAttachedPartResult> AutoPlaceAttachedParts(AutoAttachPartsSettings autoAttachPartsSettings)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { autoAttachPartsSettings });

                FlexDesigner designer = PrepareDesignerForWriting();
                // The library provider is checked only after write access to the designer has been
                // prepared.
                if (LibrarySystem.Provider == null)
                {
                    throw new NoActiveLibraryException("Library is required for this action but there is currently no active library provider.");
                }

                var cmd = PrepareAutoAttachPartsCommand(designer, autoAttachPartsSettings);

                // run command
                RunCommand(cmd);

                // Each result pairs the two resolved occurrences with the command's third value.
                // The conversion runs when the result is enumerated.
                return cmd.ResolvedOccurrences
                          .Select(o => new AutoAttachedPartResult(
                              OccFactory.GetApiOccurrence(o.Item1),
                              OccFactory.GetApiOccurrence(o.Item2),
                              o.Item3)
                          );
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
    }
}
