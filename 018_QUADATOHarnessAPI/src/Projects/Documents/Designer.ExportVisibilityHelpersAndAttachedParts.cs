#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

#endregion

namespace QUADATO.Harness.API.Projects.Documents
{
    using Actuator.Commands.BaseCommands;
    using Actuator.Commands.Common;
    using Actuator.Commands.CommonOcc;
    using Actuator.Commands.Designer;
    using API.Common;
    using API.Common.Enums;
    using API.DataStructures;
    using API.Exceptions;
    using API.Internal.Factories;
    using API.LibraryParts;
    using API.Occurrences;
    using API.Occurrences.Interfaces;
    using API.Settings;
    using Core.Commands;
    using Core.Commands.Interfaces;
    using Core.Commands.Recordable.Interfaces;
    using Core.Graphicals;
    using Core.Interfaces;
    using Core.LibEntities;
    using ProjectCore;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Auxiliary;
    using BaseOccurrence = ProjectCore.Occurrences.BaseOccurrence;
    using PatternSettings = API.DataStructures.PatternSettings;
    using IOccCavityPlug = QUADATO.Harness.API.Occurrences.Interfaces.IOccCavityPlug;
    using IOccCavitySeal = QUADATO.Harness.API.Occurrences.Interfaces.IOccCavitySeal;

    /// <summary>
    ///     Represents opened QUADATO Harness proD Designer document.
    /// </summary>
    public abstract partial class Designer : GraphicDocument
    {
        #region API methods

        /// <summary>
        ///     <para>
        ///         Create pattern, will appear under the object specified in parameter occurrence. If the name of the occurrence is in specific format, its settings will be set accordingly, otherwise with some
        ///         defaults (see remarks).
        ///     </para>
        ///     <para><b>Remarks</b></para>
        ///     <para>
        ///         There are three ways of naming: 1) [Yname] 2) [Yname][n] 3) [Yname][separator][n] where [Yname] is prefix, [separator] is separator and [n] is start index. If the name does not comply with one
        ///         of the formats, the default settings is used.
        ///     </para>
        /// </summary>
        /// <returns><see cref="IOccPattern" /></returns>
        /// <param name="occurrence">Parent object.</param>
        /// <param name="settings"><see cref="PatternSettings" /></param>
        /// <param name="usePrefixFromOccName"> If true, prefix will be set accordingly to parent occurrence name.</param>
        /// <param name="useStartingIndexFromOccName"> If true, starting index will be set accordingly to parent occurrence name.</param>
        public IOccPattern CreatePattern(IPatternable occurrence, PatternSettings settings, bool usePrefixFromOccName = true, bool useStartingIndexFromOccName = true)
        {
            try
            {
                // Null arguments are rejected first; the resulting exception is also passed
                // through ExceptionResolver below.
                Validations.ValidateNonNullArguments(() => new object[] { occurrence, settings });

                FlexDesigner designer = PrepareDesignerForWriting();
                BaseOccurrence o = designer.GetOccurrenceByID(occurrence.ID);

                // The command's own test decides whether the occurrence can carry a pattern, so
                // the API accepts the same objects as the interactive command.
                if (!CmdD3DPatternCreate.TestOcc(o))
                {
                    throw new ArgumentException("Invalid parameter: occurrence. Cannot create pattern from this occurrence.");
                }

                PatternSettingsOcc pSettings = settings.CreateHpdPatternSettings();

                if (usePrefixFromOccName)
                {
                    // Prefix comes from the parent name, for example a parent named "X_3" with
                    // separator "_" may give prefix "X"; names that fit none of the documented
                    // formats leave defaults.
                    pSettings.Prefix = PatternSettingsOcc.BuildPrefix(occurrence.Name.Value, pSettings.Separator);
                }

                if (useStartingIndexFromOccName)
                {
                    // Must run after the prefix is set, because the start index is parsed using
                    // the prefix that is now in pSettings.
                    pSettings.StartIndex = PatternSettingsOcc.BuildStartIndex(occurrence.Name.Value, pSettings.Prefix, pSettings.Separator);
                }

                // The distance flags are inverted: a custom distance means the command does not
                // compute that axis automatically.
                CmdD3DPatternDynamic cmd = new CmdD3DPatternDynamic(designer, (QUADATO.Harness.Core.CmdRunEnv)CommandEnvironment, o, pSettings, !settings.CustomDistanceX, !settings.CustomDistanceY, !settings.CustomDistanceZ);

                RunCommand(cmd);

                // The cast yields null if the created object is not a pattern occurrence.
                return OccFactory.GetApiOccurrence(cmd.CreatedPattern) as IOccPattern;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     Saves the image of the All 3D Objects view to a file.
        /// </summary>
        /// <param name="directoryPath"> Directory where the exported image will be saved.</param>
        /// <param name="customImageName"> Name of exported image. If not set, name of the project is used.</param>
        public void ExportImage(string directoryPath, string customImageName = null)
        {
            // Validated before the try block, so this failure is not passed through
            // ExceptionResolver.
            Validations.ValidateNonNullOrEmptyArguments(() => new[] { directoryPath });

            try
            {
                FlexDesigner designer = PrepareDesignerForWriting();

                // The global display driver is swapped for the export and restored in the finally
                // block, so a failed export never leaves the application on the preview driver.
                DriverType savedDisplayDriver = global::QUADATO.Harness.Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver;
                global::QUADATO.Harness.Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver = (QUADATO.Harness.Core.Graphicals.DriverType)(GetDriverTypeForPreview());

                try
                {
                    // customImageName takes precedence; an empty string is not replaced by the
                    // project name and is rejected by GetExportFilePath.
                    string path = GetExportFilePath(directoryPath, customImageName ?? designer.Name, "png");

                    CmdSaveSceneR cmdImage = new CmdSaveSceneR(designer, path);

                    RunCommand(cmdImage);
                }
                finally
                {
                    // Restores the driver even when the save command throws; the outer catch then
                    // only translates the exception.
                    global::QUADATO.Harness.Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver = savedDisplayDriver;
                }
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     Show all occurrences in the All 3D Objects view
        /// </summary>
        public void ShowAllObjects()
        {
            try
            {
                FlexDesigner designer = PrepareDesigner();

                designer.CommandInvoker.ExecuteCommand(new CmdShowAllHiddenOcc(designer));

                // Each PrepareDesigner begins an access session that must be closed with
                // HpdAccessEnd; on an exception this call is skipped.
                HpdAccessEnd(designer);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     Show occurrences in the All 3D Objects view
        /// </summary>
        /// <param name="occurrences"> <see cref="I3DOccurrence"/> enumeration </param>
        public void Show(IEnumerable<I3DOccurrence> occurrences)
        {
            try
            {
                FlexDesigner designer = PrepareDesigner();
                Validations.ValidateNonNullArguments(() => new[] { occurrences });

                // Deferred query: every later enumeration (Any, the command) calls
                // GetOccurrenceByID again for each item.
                IEnumerable<BaseOccurrence> baseOccurrences = occurrences.Select(o => designer.GetOccurrenceByID(o.ID));

                // Any null means an input ID is unknown in this designer; the whole call fails
                // before anything is shown, so no partial change happens.
                if (baseOccurrences.Any(o => o == null))
                {
                    // The lookup is repeated to find the first offending input so its ID can
                    // appear in the message.
                    throw new OccurrenceMissingInDocumentException("Occurrence with ID '" + occurrences.FirstOrDefault(o => designer.GetOccurrenceByID(o.ID) == null).ID + "' missing in designer '"
                                                                   + designer.Name + "'");
                }

                // The last argument true makes the command show the occurrences; Hide passes
                // false.
                designer.CommandInvoker.ExecuteCommand(new CmdHideShow<BaseOccurrence>(designer.CurrentView, baseOccurrences, true));

                HpdAccessEnd(designer);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     Hide occurrences in the All 3D Objects view
        /// </summary>
        /// <param name="occurrences"> <see cref="I3DOccurrence"/> enumeration </param>
        public void Hide(IEnumerable<I3DOccurrence> occurrences)
        {
            try
            {
                FlexDesigner designer = PrepareDesigner();
                Validations.ValidateNonNullArguments(() => new[] { occurrences });

                IEnumerable<BaseOccurrence> baseOccurrences = occurrences.Select(o => designer.GetOccurrenceByID(o.ID));

                // Same all-or-nothing check as in Show: one unknown ID stops the hide.
                if (baseOccurrences.Any(o => o == null))
                {
                    throw new OccurrenceMissingInDocumentException("Occurrence with ID '" + occurrences.FirstOrDefault(o => designer.GetOccurrenceByID(o.ID) == null).ID + "' missing in designer '"
                                                                   + designer.Name + "'");
                }

                designer.CommandInvoker.ExecuteCommand(new CmdHideShow<BaseOccurrence>(designer.CurrentView, baseOccurrences, false));

                HpdAccessEnd(designer);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     Hide all occurrences in the All 3D Objects view but occurrences mentioned in input parameter
        /// </summary>
        /// <param name="occurrences"> <see cref="I3DOccurrence"/> enumeration of occurrences which will not be hidden </param>
        public void HideAllButMe(IEnumerable<I3DOccurrence> occurrences)
        {
            try
            {
                FlexDesigner designer = PrepareDesigner();
                Validations.ValidateNonNullArguments(() => new[] { occurrences });

                IEnumerable<BaseOccurrence> baseOccurrences = occurrences.Select(o => designer.GetOccurrenceByID(o.ID));

                // The kept occurrences are validated before everything else is hidden, so a bad ID
                // hides nothing.
                if (baseOccurrences.Any(o => o == null))
                {
                    throw new OccurrenceMissingInDocumentException("Occurrence with ID '" + occurrences.FirstOrDefault(o => designer.GetOccurrenceByID(o.ID) == null).ID + "' missing in designer '"
                                                                   + designer.Name + "'");
                }

                designer.CommandInvoker.ExecuteCommand(new CmdHideAllNotMeOcc(designer, baseOccurrences));

                HpdAccessEnd(designer);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        #endregion

        #region Internal methods

        internal FlexDesigner PrepareDesigner()
        {
            // Every read or write goes through this check, so a closed document fails with
            // FileClosedException before any access session starts.
            if (!IsOpened)
            {
                throw new FileClosedException("The designer is closed.");
            }

            return HpdAccessBegin(ApiDataReaderRequest.Full);
        }

        internal FlexDesigner PrepareDesignerForWriting()
        {
            FlexDesigner designer = PrepareDesigner();

            // Writing methods go through here so that a read-only document is handled before any
            // change is made.
            ResolveReadOnlyDocument(designer);

            return designer;
        }

        internal override BaseSaveDocAsTemplateCmd GetSaveTemplateCommand(IFlexStudioDocument organizer, string filePath)
        {
            return new global::QUADATO.Harness.Actuator.Commands.Designer.CmdD3DSaveAsTemplate(organizer as FlexDesigner, filePath);
        }

        #endregion

        #region Private methods

        private string GetExportFilePath(string directoryPath, string fileName, string extension)
        {
            // Checks are ordered directory, then empty name, then invalid characters, so the first
            // failing rule decides the exception type.
            if (!global::QUADATO.Harness.IO.FlexIOBase.DirExists(directoryPath))
            {
                throw new DirectoryNotFoundException("Directory '" + directoryPath + "' not found.");
            }

            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("Custom file name cannot be empty.");
            }

            global::QUADATO.Harness.IO.FILE_SYSTEM fileSystem = global::QUADATO.Harness.IO.FlexIOBase.GetFileSystem(directoryPath);
            if (!global::QUADATO.Harness.IO.FlexIOBase.IsValidFileName(fileName, fileSystem))
            {
                throw new InvalidFileNameException("fileName contains an invalid character. File name: '" + fileName + "'.");
            }

            string name = fileName;
            string nameExtension = global::QUADATO.Harness.IO.FlexIOBase.GetExtension(fileName);
            // The extension is appended only when missing or different: "view.png" stays
            // unchanged, "view.jpg" becomes "view.jpg.png".
            if (nameExtension == null || nameExtension != extension)
            {
                name = global::QUADATO.Harness.IO.FlexIOBase.AddExtension(fileName, extension);
            }

            return global::QUADATO.Harness.IO.FlexIOBase.BuildPath(directoryPath, name);
        }

        private BaseOccurrence GetOccurrenceById(I3DOccurrence occ)
        {
            FlexDesigner designer = PrepareDesigner();
            // A null occ passes a null ID to the lookup; the access session is closed before the
            // missing check so a throw does not leave it open.
            BaseOccurrence result = designer.GetOccurrenceByID(occ?.ID);

            HpdAccessEnd(designer);

            if (result == null)
            {
                throw new OccurrenceMissingInDocumentException("No occurrence with ID '" + occ?.ID + "' exists in this designer.");
            }

            return result;
        }

        private BaseLibraryPart GetPartFromLibrary(string guid, PartVersion version)
        {
            // No current project or no active connection both mean no library is reachable.
            var connection = HpdApi.GetInstance().CurrentProject?.ActiveConnection;
            
            if(connection == null)
            {
                throw new LibraryNotFoundException("Library not found");
            }

            try
            {
                // The false argument is passed through as-is to the library lookup.
                return connection.GetLibraryPartByGuidVer(guid, version, false);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        private LibEntity GetLibEntityFromLibrary(string guid, PartVersion version)
        {
            var connection = HpdApi.GetInstance().CurrentProject?.ActiveConnection;

            if (connection == null)
            {
                throw new LibraryNotFoundException("Library not found");
            }

            try
            {
                return LibEntityFactory.CreateInstance(connection.GetLibraryGenericPartByGuidVer(guid, version, false));
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        internal CmdD3DAutoAttachPartsBase PrepareAutoAttachPartsCommand(FlexDesigner designer, AutoAttachPartsSettings settings)
        {
            CmdD3DAutoAttachPartsBase cmd = new CmdD3DAutoAttachPartsBase(designer);

            // Exactly one action branch applies; each sets RemoveRedundant explicitly, while Place
            // or Remove keep the command's defaults where a branch does not set them. An unlisted
            // action value leaves all three at their defaults.
            if (settings.AutoPlaceAttachedPartsAction == ApiAutoPlaceAttachedPartsAction.AddObjects)
            {
                cmd.Place = true;
                cmd.RemoveRedundant = false;
            }
            else if (settings.AutoPlaceAttachedPartsAction == ApiAutoPlaceAttachedPartsAction.RemoveObjects)
            {
                cmd.Remove = true;
                cmd.RemoveRedundant = false;
            } 
            else if (settings.AutoPlaceAttachedPartsAction == ApiAutoPlaceAttachedPartsAction.DeleteRedundantObjects)
            {
                cmd.Place = false;
                cmd.RemoveRedundant = true;
            }

            // The per-part options are copied regardless of the chosen action.
            cmd.PlaceWireTerminals = settings.AutoPlaceWireTerminals;
            cmd.TerminalsOnPins = settings.AutoPlaceWireTerminalsOnPins;
            cmd.PlacePlugs = settings.AutoPlaceCavityPlugs;
            cmd.PlaceSeals = settings.AutoPlaceCavitySeals;
            cmd.PlaceWireTerminalsOnlyWhenRequired = settings.PlaceWireTerminalIfRequired;
            cmd.PlacePlugReqOnlyWhenRequired = settings.PlaceCavityPlugIfRequired;
            cmd.PlaceSealReqOnlyWhenRequired = settings.PlaceCavitySealIfRequired;
            cmd.ForceMultiWireTerminal = settings.EnforceOneWireTerminalForMultipleWires;
            cmd.ForceReplaceExistingWireTerminal = settings.ReplaceAllWireTerminalsWhilePlacing;
            cmd.ForceReplaceExistingPlugs = settings.ReplaceAllCavityPlugsWhilePlacing;
            cmd.ForceReplaceExistingSeals = settings.ReplaceAllCavitySealsWhilePlacing;

            return cmd;
        }

        internal API.Occurrences.BaseOccurrence GetCmdResult(ICreateOccCommand cmd)
        {
            // Returns null rather than throwing; callers such as PlaceAttachedPart turn a null
            // into their own exception.
            if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL || cmd.CreatedOccurrence == null)
            {
                return null;
            }

            return BaseOccsFactory.GetOccFactory(this)?.GetApiOccurrence(cmd.CreatedOccurrence);
        }

        internal API.Occurrences.BaseOccurrence GetCmdResult(ICreateOccsCommand cmd)
        {
            // FirstOrDefault runs before the status check, so CreatedOccurrences must be non-null
            // even when the command failed.
            BaseOccurrence createdOcc = cmd.CreatedOccurrences.FirstOrDefault();
            if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL || createdOcc == null)
            {
                throw new PartPlacementFailedException("Placement of part failed.");
            }

            // Unlike the single-occurrence overload, a failed or empty result throws instead of
            // returning null, and only the first created occurrence is returned.
            return BaseOccsFactory.GetOccFactory(this)?.GetApiOccurrence(createdOcc);
        }

        internal override void RunCommand(ICommand cmd)
        {
            FlexDesigner designer = PrepareDesignerForWriting();

            // Recordable commands run with the invoker's input provider set not to expose actions,
            // so the command runs without interactive prompts; the previous flag is put back
            // afterwards.
            if (cmd is IRecordableCommand rCmd)
            {
                bool tempExposeActions = true;

                IExposeAction exposeProvider = designer.CommandInvoker.InputProvider as IExposeAction;
                if (exposeProvider != null)
                {
                    tempExposeActions = exposeProvider.ExposeActions;
                    exposeProvider.ExposeActions = false;
                }

                // If this call throws, the provider's ExposeActions flag stays false, because the
                // restore below is not in a finally block.
                designer.CommandInvoker.ExecuteCommand(rCmd);

                if (exposeProvider != null)
                {
                    exposeProvider.ExposeActions = tempExposeActions;
                }
            }
            else if (cmd is IExposeAction expCmd)
            {
                // Non-recordable commands that expose actions are silenced on the command itself;
                // the flag is not restored because the command instance is not reused here.
                expCmd.ExposeActions = false;
                designer.CommandInvoker.ExecuteCommand(cmd);
            }
            else
            {
                designer.CommandInvoker.ExecuteCommand(cmd);
            }
        }

        internal override void CloseFlexDocument(IFlexStudioDocument document)
        {
            (document as FlexBaseOrganizer).CurrentView?.Dispose();

            base.CloseFlexDocument(document);
        }

        #endregion

        #region Attached part API methods

        /// <summary>
        ///     <para>
        ///         Places a cavity plug into the designer. The placed plug will appear under the
        ///         object specified in parameter occurrence.
        ///     </para>
        ///     <para>
        ///         Ensure you set all the properties you want BEFORE calling this method
        ///         (e.g. COAX-point, Orientation, Position, MaterialList, etc ...)
        ///     </para>
        /// </summary>
        /// <returns><see cref="IOccCavityPlug" /></returns>
        /// <param name="part"><see cref="LibCavityPlug" /></param>
        /// <param name="parentOccurrence"> Parent object.</param>
        /// <param name="linkType">
        ///     <see cref="ApiLinkType" />
        /// </param>
        public IOccCavityPlug PlaceCavityPlug(LibCavityPlug part, I3DOccurrence parentOccurrence, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                // The cast to the expected interface also checks type: a part that places another
                // kind of occurrence gives null and fails here.
                IOccCavityPlug cp = PlaceAttachedPart(part, parentOccurrence, linkType) as IOccCavityPlug;
                if (cp == null)
                {
                    throw new OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }

                return cp;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     <para>
        ///         Places a wire terminal into the designer. The placed terminal will appear under the
        ///         object specified in parameter occurrence.
        ///     </para>
        ///     <para>
        ///         Ensure you set all the properties you want BEFORE calling this method
        ///         (e.g. COAX-point, Orientation, Position, MaterialList, etc ...)
        ///     </para>
        /// </summary>
        /// <returns><see cref="IOccWireTerminal" /></returns>
        /// <param name="part"><see cref="LibWireTerminal" /></param>
        /// <param name="parentOccurrence"> Parent object.</param>
        /// <param name="linkType">
        ///     <see cref="ApiLinkType" />
        /// </param>
        public IOccWireTerminal PlaceWireTerminal(LibWireTerminal part, I3DOccurrence parentOccurrence, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                IOccWireTerminal cp = PlaceAttachedPart(part, parentOccurrence, linkType) as IOccWireTerminal;
                if (cp == null)
                {
                    throw new OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }

                return cp;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     <para>
        ///         Places a cavity seal into the designer. The placed seal will appear under the
        ///         object specified in parameter occurrence.
        ///     </para>
        ///     <para>
        ///         Ensure you set all the properties you want BEFORE calling this method
        ///         (e.g. COAX-point, Orientation, Position, MaterialList, etc ...)
        ///     </para>
        /// </summary>
        /// <returns><see cref="IOccCavitySeal" /></returns>
        /// <param name="part"><see cref="LibCavitySeal" /></param>
        /// <param name="parentOccurrence"> Parent object.</param>
        /// <param name="linkType">
        ///     <see cref="ApiLinkType" />
        /// </param>
        public IOccCavitySeal PlaceCavitySeal(LibCavitySeal part, I3DOccurrence parentOccurrence, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                IOccCavitySeal cp = PlaceAttachedPart(part, parentOccurrence, linkType) as IOccCavitySeal;
                if (cp == null)
                {
                    throw new OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }

                return cp;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     <para>
        ///         Places a non-standard accessory into the designer. The placed accessory will appear under the
        ///         object specified in parameter occurrence.
        ///     </para>
        ///     <para>
        ///         Ensure you set all the properties you want BEFORE calling this method
        ///         (e.g. COAX-point, Orientation, Position, MaterialList, etc ...)
        ///     </para>
        /// </summary>
        /// <returns><see cref="IOccUserDefinedAccessory" /></returns>
        /// <param name="part"><see cref="LibUserDefinedAccessory" /></param>
        /// <param name="parentOccurrence"> Parent object.</param>
        /// <param name="linkType">
        ///     <see cref="ApiLinkType" />
        /// </param>
        public IOccUserDefinedAccessory PlaceUserDefinedAccessory(LibUserDefinedAccessory part, I3DOccurrence parentOccurrence, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                IOccUserDefinedAccessory cp = PlaceAttachedPart(part, parentOccurrence, linkType) as IOccUserDefinedAccessory;
                if (cp == null)
                {
                    throw new OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }

                return cp;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     <para>
        ///         Places multiple seal into the designer. The placed seal will appear under the
        ///         object specified in parameter occurrence.
        ///     </para>
        ///     <para>
        ///         Ensure you set all the properties you want BEFORE calling this method
        ///         (e.g. COAX-point, Orientation, Position, MaterialList, etc ...)
        ///     </para>
        /// </summary>
        /// <returns><see cref="IOccMultipleSeal" /></returns>
        /// <param name="part"><see cref="LibMultipleSeal" /></param>
        /// <param name="parentOccurrence"> Parent object.</param>
        /// <param name="linkType">
        ///     <see cref="ApiLinkType" />
        /// </param>
        public IOccMultipleSeal PlaceMultipleSeal(LibMultipleSeal part, I3DOccurrence parentOccurrence, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                IOccMultipleSeal cp = PlaceAttachedPart(part, parentOccurrence, linkType) as IOccMultipleSeal;
                if (cp == null)
                {
                    throw new OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }

                return cp;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        ///     <para>
        ///         Places an attached part onto the designer.
        ///     </para>
        ///     <para>
        ///         Ensure you set all the properties you want BEFORE calling this method
        ///         (e.g. COAX-point, Orientation, Position, MaterialList, etc ...)
        ///     </para>
        /// </summary>
        /// <returns><see cref="API.Occurrences.BaseOccurrence" /></returns>
        /// <param name="part"><see cref="BaseLibraryPart" /></param>
        /// <param name="parentOccurrence"> Parent object.</param>
        /// <param name="linkType"><see cref="ApiLinkType" /></param>
        internal API.Occurrences.BaseOccurrence PlaceAttachedPart(BaseLibraryPart part, I3DOccurrence parentOccurrence, ApiLinkType linkType)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { part, parentOccurrence });

                FlexDesigner designer = PrepareDesigner();
                // Opens an access session on the parent occurrence; it is not ended in this
                // method.
                BaseOccurrence occ = (parentOccurrence as API.Occurrences.BaseOccurrence).HpdAccessBegin(ApiDataReaderRequest.Full);

                // Get belonging command
                CmdD3DPlaceAttachedPartsR cmd = GetPlaceAttachedPartCommand(designer, part, occ, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);

                // Test if occurrence can be selected
                if (cmd == null)
                {
                    // A null command means the part type has no attached-part placement command.
                    throw new IncorrectPartTypeException("Selected part is not a valid attached part.");
                }

                // Checked before running so an unsuitable parent gives a clear exception instead
                // of a failed command.
                if (!cmd.CanSelectSimplified(occ))
                {
                    throw new IncorrectPartTypeException("Attached part cannot be placed on occurrence of type " + parentOccurrence.GetType().Name + ".");
                }

                // Run Command
                RunCommand(cmd);
                // RunCommand does not report failure, so the status is checked explicitly.
                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new PartPlacementFailedException("Placement of attached part failed.");
                }

                // The designer session is closed only on success; on any exception above it stays
                // open.
                HpdAccessEnd(designer);
                // Can still return null if the command created no occurrence; the public Place
                // methods turn that into OperationFailedException.
                return GetCmdResult(cmd);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        #endregion
    }
}
