using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.CableDrawing;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using ApiWrp = QUADATO.Harness.API.ApiProperties;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using Cdo = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using CoreLrs = QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    ///   <para>A class for working with an existing 2D Cable Drawing.</para>
    /// </summary>
    public class CableDrawing : Drawing2D
    {
        #region Constuctors
        internal CableDrawing(string id) : base(id, new CdOccsFactory())
        { }
        #endregion


        #region Public properties
        /// <summary>
        ///   <para>Gets the values of the properties directly settable on the cable drawing.</para>
        /// </summary>
        public Settings.CableDrawingSettings Settings
        {
            get
            {
                // The as cast yields null if PrepareDrawing returns something other than a
                // FlexCableDrawing. The settings wrapper keeps a reference to both the settings
                // and the drawing.
                FlexCableDrawing cdo = PrepareDrawing() as FlexCableDrawing;

                return new Settings.CableDrawingSettings(cdo.Settings, cdo);
            }
        }
        #endregion


        #region Public properties overridden
        /// <summary>
        ///   <para>Gets the date of the last update.</para>
        /// </summary>
        /// <value>
        ///   <para>The date of the last update.</para>
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when API is not initialized.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public override ApiWrp.DateTimeProperty LastUpdate
        {
            get
            {
                try
                {
                    // Metadata is the lowest data level, so reading this property does not force
                    // the document to load its contents.
                    FlexCableDrawing drawing = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    ApiWrp.DateTimeProperty lastUpdate = (ApiWrp.DateTimeProperty)drawing.LastUpdated;
                    HpdAccessEnd(drawing);

                    return lastUpdate;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        ///   <para>Gets the informations of the current electrical configuration.</para>
        /// </summary>
        public override ElectricalConfigurationInfo ElectricalConfigurationInfo
        {
            get
            {
                try
                {
                    var cableDrawing = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    // The configuration is looked up by ID in the variant. If the ID does not
                    // match any configuration, the property returns null rather than throwing.
                    var electricalConfigurationId = cableDrawing.CableDrawingDataSource.ElectricalConfigurationID;
                    var electricalConfiguration = cableDrawing.Variant.ElConfigurations.FirstOrDefault(c => c.Id == electricalConfigurationId);
                    ElectricalConfigurationInfo electricalConfigurationInfo = null;
                    if (electricalConfiguration != null)
                    {
                        electricalConfigurationInfo = new ElectricalConfigurationInfo(electricalConfiguration.Id, electricalConfiguration.Name,
                                                                                      electricalConfiguration.Description, electricalConfiguration.PartName,
                                                                                      electricalConfiguration.ElOptions);
                    }
                    HpdAccessEnd(cableDrawing);
                    return electricalConfigurationInfo;
                }
				catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///   <para>Gets the cable drawing display configuration of the current cable drawing.</para>
        /// </summary>
        public override EntityInfo CurrentDisplayConfiguration
        {
            get
            {
                try
                {
                    var cableDrawing = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    // A drawing with no display configuration returns null rather than throwing.
                    var displayConfiguration = cableDrawing.CurrentDisplayConfiguration;
                    CableDrawingDisplayConfigurationInfo currentCableDrawingDisplayConfiguration = null;
                    if (displayConfiguration != null)
                    {
                        currentCableDrawingDisplayConfiguration = new CableDrawingDisplayConfigurationInfo(displayConfiguration.ID.ToString(), displayConfiguration.Name);
                    }
                    HpdAccessEnd(cableDrawing);
                    return currentCableDrawingDisplayConfiguration;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion


        #region Overridden methods
        /// <summary>
        /// The file extension used for cable drawing templates.
        /// </summary>
        internal override string TemplateFileExtension => "hxct";


        /// <summary>
        ///   <para>Tries to open this cable drawing.</para>
        /// </summary>
        /// <exception cref="FileLockedException">
        ///   <para>Thrown when file is locked by someone or by this instance. This can be handled inside the method.</para>
        /// </exception>
        /// <exception cref="FileNotFoundException">
        ///   <para>Thrown when file does not exist.</para>
        /// </exception>
        /// <exception cref="FileEmptyException">
        ///   <para>Thrown when file is empty.</para>
        /// </exception>
        /// <exception cref="FileMissingWritePermissionException">
        ///   <para>Thrown when file has not permissions to write and app is set to read-write. This can be handled inside the method.</para>
        /// </exception>
        /// <exception cref="FileMissingReadPermissionException">
        ///   <para>Thrown when file has not permissions to read.</para>
        /// </exception>
        /// <exception cref="FileLockErrorException">
        ///   <para>Thrown when file cannot be locked by unknown reason.</para>
        /// </exception>
        /// <exception cref="ProjectIsLockedException">
        ///   <para>Thrown when project is locked.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        /// <exception cref="SerializationException">
        ///   <para>Thrown when an error occurs during serialization.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when API is not initialized.</para>
        /// </exception>
        public override void Open(bool tryReadOnly, bool useBackup)
        {
            // The restore must happen before base.Open. Opening first would load the current file
            // and not the backup.
            if (useBackup)
            {
                RestoreFlexCableDrawing();
            }

            base.Open(tryReadOnly, useBackup);
        }


        /// <summary>
        ///   <para>Applies a cable drawing display configuration to this cable drawing.</para>
        /// </summary>
        /// <param name="cableDrawingDisplayConfiguration">
        ///   <para>The cable drawing display configuration to apply to this cable drawing.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        public override void ApplyDisplayConfiguration(EntityInfo cableDrawingDisplayConfiguration)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => cableDrawingDisplayConfiguration);
                // The as cast assumes the prepared drawing is a FlexCableDrawing. Any other type
                // gives null here and fails on the next line.
                var cableDrawing = PrepareDrawingForWriting() as FlexCableDrawing;
                // Display configurations are matched by comparing ID strings, because EntityInfo
                // carries the id as a string. A configuration that is not a
                // CableDrawingDisplayConfiguration also gives null and is rejected below.
                CableDrawingDisplayConfiguration displayConfiguration = cableDrawing.Project.CableDrawingDisplayConfigurationSet.DisplayConfigurations.FirstOrDefault(dc => dc.ID.ToString() == cableDrawingDisplayConfiguration.Id) as CableDrawingDisplayConfiguration;
                if (displayConfiguration is null)
                {
                    throw new ArgumentException("Invalid cable drawing display configuration.");
                }
                // The second argument is passed as true every time this method is called.
                cableDrawing.ApplyDisplayConfiguration(displayConfiguration, true);
                HpdAccessEnd(cableDrawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        ///   Runs an update operation on this drawing
        /// </summary>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when the operation failed.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when API is not initialized.</para>
        /// </exception>
        public override void Update()
        {
            try
            {
                // The update runs through the API worker so it shows progress. The three values
                // identify a localized text entry. Exceptions from UpdateInternal are resolved
                // there and again here.
                HpdApi.GetInstance().Worker.Progress(Singleton<LRS>.Instance["CableDrawing", "CableDrawingUpdate", "CableDrawingUpdate"], UpdateInternal);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }


        /// <summary>
        ///   <para>Adds the specific sources to this cable drawing.</para>
        /// </summary>
        /// <param name="sources">
        ///   <para>The information about the modules which should be added.</para>
        /// </param>
        public void AddSources(IEnumerable<CableUnitInfo> sources)
        {
            // Adds cable units as sources of this drawing. Two input sets are built.
            // allModulesDrawingInputs lists every cable unit in the project variant.
            // cableDrawingInput lists the units this drawing is already built from. Only the first
            // set is passed on, with Use turned on for the requested units.
            try
            {
                // Only the collection itself is checked for null. Null entries in it are not
                // checked here.
                Validations.ValidateNonNullArgument(() => sources);

                var cableDrawing = PrepareDrawingForWriting() as FlexCableDrawing;
                Flex2DDrawingInputs allModulesDrawingInputs = new Flex2DDrawingInputs(cableDrawing.Project.Name, cableDrawing.Project, cableDrawing.Variant);
                Flex2DDrawingInputs cableDrawingInput = cableDrawing.GenerateCableDrawingInputsFromDataSources();

                foreach (CableUnitInfo source in sources)
                {
                    // A source already in the drawing is skipped without error. This makes adding
                    // the same source twice, or listing it twice in one call, harmless.
                    if (cableDrawingInput.CableUnits.ContainsKey(source.Id))
                    {
                        continue;
                    }

                    // An id that is neither in the drawing nor in the project variant stops the
                    // whole call. Because the drawing is only changed after the loop, earlier
                    // valid entries are not applied either.
                    if (!allModulesDrawingInputs.CableUnits.ContainsKey(source.Id))
                    {
                        throw new OperationFailedException(string.Concat("Source '", source.Name, "' (", source.Id, ") not found."));
                    }

                    // WCableUnit is read out, changed and written back to the dictionary. If it is
                    // a value type, setting Use on the local copy alone would leave the entry in
                    // the dictionary unchanged.
                    WCableUnit module = allModulesDrawingInputs.CableUnits[source.Id];
                    module.Use = true;
                    allModulesDrawingInputs.CableUnits[source.Id] = module;
                }

                // Everything in allModulesDrawingInputs is passed, including units whose Use was
                // never set. Which units are actually added is left to AddCableDrawingSources,
                // presumably based on Use.
                cableDrawing.AddCableDrawingSources(allModulesDrawingInputs, cableDrawing.Variant);

                // The drawing is updated before it is rendered and fitted, so the view shows and
                // frames the geometry of the new sources.
                cableDrawing.Update();
                cableDrawing.CurrentView.Render();
                cableDrawing.CurrentView.Fit();

                HpdAccessEnd(cableDrawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }


        /// <summary>
        ///   <para>Removes the specific sources from this cable drawing.</para>
        /// </summary>
        /// <param name="sources">
        ///   <para>The information about the modules which should be removed.</para>
        /// </param>
        public override void RemoveSources(IEnumerable<DerivationSource> sources)
        {
            // Removes sources in two different ways. A source with a matching occurrence in the
            // drawing is gathered and removed in one batch through RemoveDataSources. A source
            // with no occurrence is removed from the data source straight away, inside the loop.
            try
            {
                Validations.ValidateNonNullArgument(() => sources);

                var cableDrawing = PrepareDrawingForWriting() as FlexCableDrawing;
                var sourcesIds = new List<string>();

                foreach (var source in sources)
                {
                    // The membership check comes first. A source this drawing was not built from
                    // throws. Any source without an occurrence that was handled earlier in the
                    // loop has already been removed from the data source by then, while the batch
                    // below has not yet run.
                    if (cableDrawing.DataSources.GetSources().Any(s => s.ReportedObjectID == source.Id))
                    {
                        var cableDrawingDerrivedOcc = cableDrawing.GetOccurrenceByIDW(source.Id);
                        if (cableDrawingDerrivedOcc == null)
                        {
                            cableDrawing.CableDrawingDataSource.RemoveCableUnitSourceByID(source.Id);
                        }
                        else
                        {
                            // The occurrence ID is collected, not source.Id. RemoveDataSources
                            // works on drawing occurrences.
                            sourcesIds.Add(cableDrawingDerrivedOcc.ID);
                        }
                    }
                    else
                    {
                        throw new ArgumentException(string.Concat("This drawing is not created from source '", source.Name, "' (", source.Id, ")."));
                    }
                }

                // This also runs with an empty list, when every source had no occurrence or
                // sources was empty. Update, Render and Fit still follow.
                cableDrawing.RemoveDataSources(sourcesIds);

                cableDrawing.Update();

                cableDrawing.CurrentView.Render();
                cableDrawing.CurrentView.Fit();

                HpdAccessEnd(cableDrawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        #endregion


        #region Cable drawing methods
        /// <summary>
        ///   <para>Adds the specified occurrences to the specified cable unit.</para>
        /// </summary>
        /// <param name="occurrences">
        ///   <para>The occurrences to manage.</para>
        /// </param>
        /// <param name="controlPoint">
        ///   <para>The cable unit to put the occurrences on.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public void AddToCableUnit(IEnumerable<I2DFreeDrawing> occurrences, ICdControlPoint controlPoint)
        {
            // Arguments are checked outside the try block, so validation exceptions reach the
            // caller without passing through ExceptionResolver.
            Validations.ValidateNonNullArguments(() => controlPoint);
            // The collection variant of the check also covers the elements of occurrences, not
            // just the collection reference.
            Validations.ValidateNonNullArgumentsWithCollections(() => occurrences);

            try
            {
                var cableDrawing = PrepareDrawingForWriting() as FlexCableDrawing;
                var destinationControlPoint = cableDrawing.GetOccurrenceByID(controlPoint.ID) as IDrawingPoint;
                // Each API occurrence is matched to its drawing object by ID. An ID that is not in
                // this drawing, or is not an IDrawingFreeObject, becomes a null entry. Such
                // entries are handled by the command and its status check, not here.
                var freeDrawingOccs = occurrences.Select(o => cableDrawing.GetOccurrenceByID(o.ID) as IDrawingFreeObject).ToList();

                var addToCableUnitCmd = new Actuator.Commands.CableDrawing.CmdC2DChangeCableUnit(cableDrawing, freeDrawingOccs, destinationControlPoint);
                RunCommand(addToCableUnitCmd);

                // A command that fails reports it through Status rather than by throwing. Any
                // status other than Done is turned into an exception, and in that case
                // HpdAccessEnd is not reached.
                if (addToCableUnitCmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Add to cable unit command failed.");
                }

                HpdAccessEnd(cableDrawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }


        /// <summary>
        ///   <para>Removes the specified occurrences from the cable units in which they are placed.</para>
        /// </summary>
        /// <param name="occurrences">
        ///   <para>The occurrences whose cable unit should be removed.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public void RemoveFromCableUnit(IEnumerable<I2DFreeDrawing> occurrences)
        {
            Validations.ValidateNonNullArgumentsWithCollections(() => occurrences);

            try
            {
                var cableDrawing = PrepareDrawingForWriting() as FlexCableDrawing;
                // Same ID-based lookup as in AddToCableUnit. Objects not found become null entries
                // for the command to deal with.
                var freeDrawingOccs = occurrences.Select(o => cableDrawing.GetOccurrenceByID(o.ID) as IDrawingFreeObject).ToList();

                var removeFromCableUnitCmd = new Actuator.Commands.CableDrawing.CmdC2DRemoveFromCableUnit(cableDrawing, freeDrawingOccs);
                RunCommand(removeFromCableUnitCmd);

                if (removeFromCableUnitCmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Remove from cable unit command failed.");
                }

                HpdAccessEnd(cableDrawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }


        /// <summary>
        ///   <para>Creates all balloons on this cable drawing.</para>
        /// </summary>
        /// <returns>
        ///   <para>The created balloons.</para>
        /// </returns>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public override IEnumerable<IOcc2DBalloon> PlaceBalloons()
        {
            try
            {
                // The Select and Cast are deferred. InsertBalloonsCmd runs inside this try, but
                // each balloon is converted to an API occurrence only when the caller enumerates
                // the result, outside this try block. Cast throws at that point if any converted
                // balloon is not an OccCdBalloon.
                return InsertBalloonsCmd().Select(balloon => OccFactory.GetApiOccurrence(balloon)).Cast<OccCdBalloon>();
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }


        /// <summary>
        ///   <para>Places a cable units table to this cable drawing</para>
        /// </summary>
        /// <param name="position">
        ///   <para>Position of the table.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public OccCdCableUnitsTable PlaceCableUnitsTable(ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            // Validation and unit conversion happen outside the try block, so bad arguments and
            // conversion errors are not passed through ExceptionResolver.
            Validations.ValidateNonNullArguments(() => position);

            // The caller's position is cloned before Convert, because Convert changes the object
            // it is called on. For example, a caller's X of 250 mm becomes 0.25 m only on the
            // clone.
            var metersPosition = position.Clone();
            metersPosition.Convert(ApiWrp.Unit.Meter);
            // The drawing core takes float coordinates in meters. Z is always 0 for this 2D
            // drawing. The cast from double to float can lose precision on very large or very fine
            // values.
            CoreLrs.Point3 pos = new CoreLrs.Point3((float)metersPosition.X.Value, (float)metersPosition.Y.Value, 0);

            try
            {
                Flex2DDrawing cableDrawing = PrepareDrawingForWriting();

                Actuator.Commands.CableDrawing.CmdC2DInsertCableUnitsTable placeTableCmd = new Actuator.Commands.CableDrawing.CmdC2DInsertCableUnitsTable(cableDrawing, pos);
                RunCommand(placeTableCmd);

                if (placeTableCmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Place cable units table command failed.");
                }

                // The as cast returns null, not an exception, if the created object is not a cable
                // units table.
                var placedTable = OccFactory.GetApiOccurrence(placeTableCmd.OccAsBaseNailboard) as OccCdCableUnitsTable;

                // The base HpdAccessEnd is called here, while most other members use this class's
                // FlexCableDrawing overload.
                base.HpdAccessEnd(cableDrawing);

                return placedTable;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }


        /// <summary>
        ///   <para>Places a connector table to this cable drawing.</para>
        /// </summary>
        /// <param name="connectableObjectEndSymbol">
        ///   <para>The connectable object end symbol, where the table should be placed.</para>
        /// </param>
        /// <param name="position">
        ///   <para>The position of the table.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public IOccConnectorTable PlaceConnectableObjectTable(OccCdConnectableObjectEndSymbol connectableObjectEndSymbol, ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            // Both the symbol and the position must be non-null. This check runs outside the try
            // block.
            Validations.ValidateNonNullArguments(() => connectableObjectEndSymbol, () => position);

            try
            {
                Flex2DDrawing cableDrawing = PrepareDrawingForWriting();

                var convertedPosition = ConvertToMeters(position);
                CoreLrs.Point3 pos = new CoreLrs.Point3((float)convertedPosition.X.Value, (float)convertedPosition.Y.Value, 0);

                // A symbol from another drawing, or an ID that resolves to something other than a
                // control path end symbol, gives null. This is reported as an ArgumentException
                // naming the symbol.
                Cdo.OccCControlPathEndSymbol endSymbol = cableDrawing.GetOccurrenceByID(connectableObjectEndSymbol.ID) as Cdo.OccCControlPathEndSymbol;

                if (endSymbol == null)
                {
                    throw new ArgumentException(string.Format("Connector table cannot be placed to the control path end symbol {0} ({1}).", connectableObjectEndSymbol.Name, connectableObjectEndSymbol.ID));
                }

                Actuator.Commands.CableDrawing.CmdC2DPlaceConnTableDynamic placeTableCmd = new Actuator.Commands.CableDrawing.CmdC2DPlaceConnTableDynamic(cableDrawing, endSymbol, pos);
                RunCommand(placeTableCmd);

                if (placeTableCmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Place connector table command failed.");
                }

                // The caller gets null if the created object does not implement
                // IOccConnectorTable.
                var placedTable = OccFactory.GetApiOccurrence(placeTableCmd.OccAsBaseNailboard) as IOccConnectorTable;

                base.HpdAccessEnd(cableDrawing);

                return placedTable;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }


        /// <summary>
        ///   <para>Places a bundle content table to this cable drawing.</para>
        /// </summary>
        /// <param name="controlPoint">
        ///   <para>The control point, where the table should be placed.</para>
        /// </param>
        /// <param name="position">
        ///   <para>The position of the table.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public IOccControlPathTable PlaceBundleContentTable(ICdControlPoint controlPoint, ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            // Both public overloads share PlaceControlPathTableInternal. The overloads only limit
            // which argument types callers may pass.
            return PlaceControlPathTableInternal(controlPoint, position);
        }


        /// <summary>
        ///   <para>Places a bundle content table to this cable drawing.</para>
        /// </summary>
        /// <param name="leadingPart">
        ///   <para>The leading part, where the table should be placed.</para>
        /// </param>
        /// <param name="position">
        ///   <para>The position of the table.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public IOccControlPathTable PlaceBundleContentTable(BaseCdLeadingPart leadingPart, ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            return PlaceControlPathTableInternal(leadingPart, position);
        }


        /// <summary>
        ///   <para>Places a part accessory table to this cable drawing on a control point.</para>
        /// </summary>
        /// <param name="controlPoint">
        ///   <para>The control point, the table should be placed to.</para>
        /// </param>
        /// <param name="position">
        ///   <para>The position of the table.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public IOccPartAccessoryTable PlacePartAccessoryTable(ICdControlPoint controlPoint, ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            return PlacePartAccessoryTableInternal(controlPoint, position);
        }


        /// <summary>
        ///   <para>Places a part accessory table to this cable drawing on a leading part.</para>
        /// </summary>
        /// <param name="leadingPart">
        ///   <para>The leading part, the table should be placed to.</para>
        /// </param>
        /// <param name="position">
        ///   <para>The position of the table.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public IOccPartAccessoryTable PlacePartAccessoryTable(BaseCdLeadingPart leadingPart, ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            return PlacePartAccessoryTableInternal(leadingPart, position);
        }


        /// <summary>
        ///   <para>Places a part accessory table to this cable drawing on a connectable object end symbol.</para>
        /// </summary>
        /// <param name="objectEndSymbol">
        ///   <para>The connectable object end symbol, the table should be placed to.</para>
        /// </param>
        /// <param name="position">
        ///   <para>The position of the table.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public IOccPartAccessoryTable PlacePartAccessoryTable(OccCdConnectableObjectEndSymbol objectEndSymbol, ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            return PlacePartAccessoryTableInternal(objectEndSymbol, position);
        }


        /// <summary>
        ///   <para>Brings one layer forward the specified occurrence.</para>
        /// </summary>
        /// <param name="occurrence">
        ///   <para>The occurrence to move.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public void BringOneLayerForward(BaseCdDrawableOccurrence occurrence)
        {
            Validations.ValidateNonNullArguments(() => occurrence);

            SendLayerForward(occurrence);
        }


        /// <summary>
        ///   <para>Sends one layer backward the specified occurrence.</para>
        /// </summary>
        /// <param name="occurrence">
        ///   <para>The occurrence to move.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public void SendOneLayerBackward(BaseCdDrawableOccurrence occurrence)
        {
            Validations.ValidateNonNullArguments(() => occurrence);

            SendLayerBackward(occurrence);
        }


        /// <summary>
        ///   <para>Brings to front the specified occurrence.</para>
        /// </summary>
        /// <param name="occurrence">
        ///   <para>The occurrence to move.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public void BringToFront(BaseCdDrawableOccurrence occurrence)
        {
            Validations.ValidateNonNullArguments(() => occurrence);

            SendLeyerToFront(occurrence);
        }


        /// <summary>
        ///   <para>Sends to back the specified occurrence.</para>
        /// </summary>
        /// <param name="occurrence">
        ///   <para>The occurrence to move.</para>
        /// </param>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more argument is invalid.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        public void SendToBack(BaseCdDrawableOccurrence occurrence)
        {
            Validations.ValidateNonNullArguments(() => occurrence);

            SendLayerToBack(occurrence);
        }


        /// <summary>
        ///   <para>Places an outer dimension to the specified points of the cable drawing.</para>
        /// </summary>
        /// <param name="controlPoint1">
        ///   <para>The first control point of the outer dimension.</para>
        /// </param>
        /// <param name="pointType1">
        ///   <para>The type of the first control point.</para>
        /// </param>
        /// <param name="controlPoint2">
        ///   <para>The second control point of the outer dimension.</para>
        /// </param>
        /// <param name="pointType2">
        ///   <para>The type of the second control point.</para>
        /// </param>
        /// <param name="position">
        ///   <para>The position of the outer dimension.</para>
        /// </param>
        /// <returns>
        ///   <para>The created cable drawing outer dimension.</para>
        /// </returns>
        /// <exception cref="ArgumentException">
        ///   <para>Thrown when one or more parameter is incorrect.</para>
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   <para>Thrown when an operation failed.</para>
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">
        ///   <para>Thrown when the Hpd API is not in the 'initialized' state.</para>
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   <para>Thrown when object is no more valid.</para>
        /// </exception>
        /// <spec requirement="CsscCreateOdimensionWithCableDrawing"/>
        public OccCdOuterDimension PlaceOuterDimension(BaseCdOccurrence controlPoint1, ApiDimensionPointType pointType1,
                                                       BaseCdOccurrence controlPoint2, ApiDimensionPointType pointType2,
                                                       ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            try
            {
                // Unlike the table methods, validation here is inside the try block, so a null
                // argument also passes through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => controlPoint1, () => controlPoint2, () => position);

                FlexCableDrawing cableDrawing = PrepareDrawingForWriting() as FlexCableDrawing;

                var occ1Flex = cableDrawing.GetOccurrenceByID(controlPoint1.ID);
                var occ2Flex = cableDrawing.GetOccurrenceByID(controlPoint2.ID);
                // Both ends must resolve to objects with a position in this drawing. A control
                // point from another drawing, or an occurrence without a position, is rejected
                // before any command runs.
                if (!(occ1Flex is Cdo.Base.IOccCPosition) || !(occ2Flex is Cdo.Base.IOccCPosition))
                {
                    throw new ArgumentException("Invalid control points.");
                }

                // The clone keeps the caller's position in its original unit, because Convert
                // changes the object it is called on.
                var convertedPosition = position.Clone();
                convertedPosition.Convert(ApiWrp.Unit.Meter);
                CoreLrs.Point3 pos = new CoreLrs.Point3((float)convertedPosition.X.Value, (float)convertedPosition.Y.Value, 0);
                // Each end is paired with its own point type. pointType1 always goes with
                // controlPoint1 and pointType2 with controlPoint2, so swapping the arguments gives
                // a different dimension.
                Actuator.Commands.CableDrawing.OccurrenceWithDimensionPointType ows1 = new Actuator.Commands.CableDrawing.OccurrenceWithDimensionPointType(occ1Flex, (QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums.DimensionPointType)pointType1);
                Actuator.Commands.CableDrawing.OccurrenceWithDimensionPointType ows2 = new Actuator.Commands.CableDrawing.OccurrenceWithDimensionPointType(occ2Flex, (QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums.DimensionPointType)pointType2);
                Actuator.Commands.CableDrawing.CmdC2DPlaceOuterDimennsionRDynamic placeCmd = new Actuator.Commands.CableDrawing.CmdC2DPlaceOuterDimennsionRDynamic(cableDrawing, ows1, ows2, pos);
                RunCommand(placeCmd);

                if (placeCmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    // The command's own error message is added to the exception text. Apart from
                    // that, the pattern is the same as the other place methods.
                    throw new OperationFailedException("Placing command of outer dimension failed: " + placeCmd.ErrorMessage);
                }

                // The result is null if the created occurrence is not an OccCdOuterDimension.
                var cableDrawingOuterDimensionOcc = OccFactory.GetApiOccurrence(placeCmd.CreatedOccurrence) as OccCdOuterDimension;

                HpdAccessEnd(cableDrawing);

                return cableDrawingOuterDimensionOcc;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        #endregion


        #region Methods of Drawing2D
        internal override Settings.BaseSettings GetSettings()
        {
            return Settings;
        }


        internal override Actuator.Commands.CommonOcc.CmdDeleteOcc GetDeleteOccCmd(Flex2DDrawing drawing, IEnumerable<BaseOccurrence> occs)
        {
            // The last argument is passed as true every time this method is called.
            return new Actuator.Commands.CableDrawing.CmdC2DDeleteOcc(drawing as FlexCableDrawing, drawing.CurrentView, occs, true);
        }


        internal override Actuator.Commands.BaseCommands.BaseSaveDocAsTemplateCmd GetSaveTemplateCommand(IFlexStudioDocument organizer, string filePath)
        {
            return new global::QUADATO.Harness.Actuator.Commands.CableDrawing.CmdC2DSaveAsTemplate(organizer as FlexCableDrawing, filePath);
        }


        /// <summary>
        /// Converts the position to meters, then accepts only cable drawing special components. Any
        /// other occurrence type is rejected with an ArgumentException.
        /// </summary>
        internal override QUADATO.Harness.Nailboard.Commands.CmdN2DPlaceSpecialComponentsTable GetPlaceSpecialComponentTableCmd(Flex2DDrawing drawing, BaseOccurrence specialComponent, ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            var convertedPosition = ConvertToMeters(position);
            CoreLrs.Point3 pos = new CoreLrs.Point3((float)convertedPosition.X.Value, (float)convertedPosition.Y.Value, 0);
            if (specialComponent is Cdo.OccCSpecialComponentBase cblScc)
            {
                return new Actuator.Commands.CableDrawing.CmdC2DPlaceSpecialComponentsTableDynamic(drawing, cblScc, pos);
            }
            else
            {
                throw new ArgumentException("Occurrence " + specialComponent.Name + " (" + specialComponent.ID + ") is not special component from cable drawing.");
            }
        }


        /// <summary>
        /// Only a splice point in a cable drawing can carry a spider diagram. Any other occurrence
        /// is rejected.
        /// </summary>
        internal override QUADATO.Harness.Nailboard.Commands.CmdN2DPlaceSpliceSpider GetPlaceSpiderDiagramCmd(Flex2DDrawing drawing, BaseOccurrence specialComponent, ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            var convertedPosition = ConvertToMeters(position);
            CoreLrs.Point3 pos = new CoreLrs.Point3((float)convertedPosition.X.Value, (float)convertedPosition.Y.Value, 0);
            if (specialComponent is Cdo.OccCSplicePoint cblScc)
            {
                return new Actuator.Commands.CableDrawing.CmdC2DPlaceSpiderDiagramDynamic(drawing, cblScc, pos);
            }
            else
            {
                throw new ArgumentException("Occurrence " + specialComponent.Name + " (" + specialComponent.ID + ") is not splice from cable drawing.");
            }
        }
        #endregion


        #region Private methods
        /// <summary>
        /// Worker callback for Update, run under a progress display. The signature matches the
        /// worker's delegate, so the parameters are ignored and the return value is always null.
        /// Full data is requested because updating needs the whole drawing and not only its
        /// metadata.
        /// </summary>
        private object UpdateInternal(params object[] objs)
        {
            try
            {
                var cableDrawing = HpdAccessBegin(ApiDataReaderRequest.Full);
                // The check for an invalid cable unit runs before either update path. A drawing
                // with a bad source fails here and neither the closed nor the open document is
                // changed.
                if (cableDrawing.ContainsInvalidCableUnit())
                {
                    throw new OperationFailedException("Sources contains an invalid Cable unit.");
                }

                // A drawing that is not opened has no command invoker in use. It is updated
                // directly and only the OdoRemove event is raised. The early return means the
                // OdoUpdate event below is raised only for opened drawings.
                if (!cableDrawing.IsOpened)
                {
                    cableDrawing.UpdateClosedDocument();
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null, cableDrawing);
                    return null;
                }
                else
                {
                    // For an opened drawing the update goes through the command invoker. This
                    // places the update in the same command stream as the user's own edits.
                    var cmdUpdate = new Actuator.Commands.CableDrawing.CmdCUpdateCableDrawing(cableDrawing);
                    cableDrawing.CommandInvoker.ExecuteCommand(cmdUpdate);
                    HpdAccessEnd(cableDrawing);
                }

                // The order matters. OdoUpdate is raised for the drawing first, and OdoRemove is
                // raised after it, so listeners see the update before the removal event.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null, cableDrawing);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null, cableDrawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return null;
        }


        /// <summary>
        /// Called only from Open when useBackup is set. It restores the document from its backup
        /// before base.Open runs, so the open loads the restored content. The finally block
        /// releases the document even if the restore throws. That is why the variable starts as
        /// null, which HpdAccessEnd accepts.
        /// </summary>
        private void RestoreFlexCableDrawing()
        {
            FlexCableDrawing cableDrawing = null;
            try
            {
                cableDrawing = HpdAccessBegin(ApiDataReaderRequest.Common);
                RestoreFlexDocument(cableDrawing);
                // This return still runs the finally block, so the document is released on both
                // success and failure.
                return;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(cableDrawing);
            }
        }


        /// <summary>
        /// Sealed, so subclasses always create a FlexCableDrawing for a new name.
        /// </summary>
        protected sealed override IFlexStudioDocument GetFlexDocument(string name)
        {
            return new FlexCableDrawing()
            {
                Name = name
            };
        }


        /// <summary>
        /// The occurrence type is checked against OccCPoint inside the method, so both a control
        /// point and a leading part must resolve to an OccCPoint in the drawing to succeed.
        /// </summary>
        private IOccControlPathTable PlaceControlPathTableInternal(IOccurrence pointOcc, ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            // Checked outside the try block, so ArgumentException reaches the caller as thrown.
            Validations.ValidateNonNullArguments(() => pointOcc, () => position);

            try
            {
                Flex2DDrawing cableDrawing = PrepareDrawingForWriting();

                var convertedPosition = ConvertToMeters(position);
                CoreLrs.Point3 pos = new CoreLrs.Point3((float)convertedPosition.X.Value, (float)convertedPosition.Y.Value, 0);

                // The lookup is by ID in this drawing. An occurrence from another document, or of
                // a type that is not an OccCPoint, fails with the bundle content table message.
                Cdo.Base.OccCPoint controlPoint = cableDrawing.GetOccurrenceByID(pointOcc.ID) as Cdo.Base.OccCPoint;

                if (controlPoint == null)
                {
                    throw new ArgumentException(string.Format("Bundle content table cannot be placed to the control point {0} ({1}).", pointOcc.Name, pointOcc.ID));
                }

                Actuator.Commands.CableDrawing.CmdC2DPlaceControlPathTableDynamic placeTableCmd = new Actuator.Commands.CableDrawing.CmdC2DPlaceControlPathTableDynamic(cableDrawing, controlPoint, pos);
                RunCommand(placeTableCmd);

                if (placeTableCmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Place bundle content table command failed.");
                }

                var placedTable = OccFactory.GetApiOccurrence(placeTableCmd.OccAsBaseNailboard) as IOccControlPathTable;

                base.HpdAccessEnd(cableDrawing);

                return placedTable;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }


        /// <summary>
        /// Shared by the three PlacePartAccessoryTable overloads. The target must resolve to an
        /// OccCGraphBase and must not be an OccCdPin.
        /// </summary>
        private IOccPartAccessoryTable PlacePartAccessoryTableInternal(IOccurrence pointOcc, ApiWrp.Transform2DProperty<ApiWrp.LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => pointOcc, () => position);

            try
            {
                Flex2DDrawing cableDrawing = PrepareDrawingForWriting();

                var convertedPosition = ConvertToMeters(position);
                CoreLrs.Point3 pos = new CoreLrs.Point3((float)convertedPosition.X.Value, (float)convertedPosition.Y.Value, 0);

                Cdo.OccCGraphBase controlPoint = cableDrawing.GetOccurrenceByID(pointOcc.ID) as Cdo.OccCGraphBase;

                if (controlPoint == null)
                {
                    throw new ArgumentException(string.Format("Part accessory table cannot be placed to the control point {0} ({1}).", pointOcc.Name, pointOcc.ID));
                }

                // The pin check uses the API object passed in, not the drawing object found. It
                // comes after the type check, so a pin that is not an OccCGraphBase gets the
                // general message and not this one.
                if (pointOcc is OccCdPin)
                {
                    throw new ArgumentException("Part accessory table cannot be placed to pin.");
                }

                // The command is created only after both argument checks have passed. A rejected
                // target therefore leaves the drawing unchanged.
                Actuator.Commands.CableDrawing.CmdC2DPlacePartAccessoryTableDynamic placeTableCmd = new Actuator.Commands.CableDrawing.CmdC2DPlacePartAccessoryTableDynamic(cableDrawing, controlPoint, pos);
                RunCommand(placeTableCmd);

                if (placeTableCmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new OperationFailedException("Place part accessory table command failed.");
                }

                var placedTable = OccFactory.GetApiOccurrence(placeTableCmd.OccAsBaseNailboard) as IOccPartAccessoryTable;

                base.HpdAccessEnd(cableDrawing);

                return placedTable;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        #endregion

        #region ApiDocument
        /// <summary>
        ///   Gets or sets the scale of the cable drawing
        /// </summary>
        /// <value>
        ///   String containing the scale of the CDO, that is the ratio scale between the graphical sheet and the reality of the system represented in the drawing.
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">
        ///   Thrown when API is not initialized.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   Thrown when object is no more valid.
        /// </exception>
        public ApiWrp.TextProperty Scale
        {
            // Scale is read with only Metadata loaded.
            get
            {
                ApiWrp.TextProperty scale;
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    scale = (ApiWrp.TextProperty)doc.ScaleText;
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    // Here only HpdApiNotInitializedException and ObjectInvalidException are
                    // passed to the resolver as the expected types. The setters call the resolver
                    // without any types.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return scale;
            }
            set
            {
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    // The value is cast to string, so a TextProperty whose Value holds any other
                    // type throws here. AfterChangeProperty runs before access ends, so the change
                    // is processed while the document is still held.
                    doc.ScaleText = (string)value.Value;
                    AfterChangeProperty(doc);
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the revision text of the cable drawing
        /// </summary>
        /// <value>
        ///   String containing the revision of the cable drawing
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">
        ///   Thrown when API is not initialized.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   Thrown when object is no more valid.
        /// </exception>
        public ApiWrp.TextProperty RevisionText
        {
            get
            {
                ApiWrp.TextProperty revisionText;
                try
                {
                    // The revision text is read at the Common level. HpdAccessEnd then disposes
                    // that data again after the read.
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    revisionText = (ApiWrp.TextProperty)doc.RevisionText;
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return revisionText;
            }
            set
            {
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    doc.RevisionText = (string)value.Value;
                    AfterChangeProperty(doc);
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///   Gets the relative path to drawing on the file system or SCM server
        /// </summary>
        /// <value>
        ///   String containing the relative path to folder with the cable drawing file
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">
        ///   Thrown when API is not initialized.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   Thrown when object is no more valid.
        /// </exception>
        public override ApiWrp.TextProperty Path
        {
            get
            {
                ApiWrp.TextProperty path;
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    path = (ApiWrp.TextProperty)doc.Path;
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return path;
            }
        }


        /// <summary>
        ///   Gets or sets name of the user, who created the cable drawing
        /// </summary>
        /// <value>
        ///   String containing name of creator of the cable drawing
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">
        ///   Thrown when API is not initialized.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   Thrown when object is no more valid.
        /// </exception>
        public override ApiWrp.TextProperty CreatedBy
        {
            get
            {
                ApiWrp.TextProperty createdBy;
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    createdBy = (ApiWrp.TextProperty)doc.CommonProps.CreatedBy;
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return createdBy;
            }
            set
            {
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    doc.CommonProps.CreatedBy = (string)value.Value;
                    AfterChangeProperty(doc);
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        ///   Gets date of the creation of the cable drawing
        /// </summary>
        /// <value>
        ///   ApiWrp.DateTimeProperty containing the date when the cable drawing was created
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">
        ///   Thrown when API is not initialized.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   Thrown when object is no more valid.
        /// </exception>
        public override ApiWrp.DateTimeProperty CreatedDate
        {
            get
            {
                ApiWrp.DateTimeProperty createdDate;
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    createdDate = (ApiWrp.DateTimeProperty)doc.CommonProps.CreatedDate;
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return createdDate;
            }
        }


        /// <summary>
        ///   Gets or sets the description of the cable drawing
        /// </summary>
        /// <value>
        ///   String containing description of the cable drawing
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">
        ///   Thrown when API is not initialized.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   Thrown when object is no more valid.
        /// </exception>
        public override ApiWrp.TextProperty Description
        {
            get
            {
                ApiWrp.TextProperty description;
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    description = (ApiWrp.TextProperty)doc.CommonProps.Description;
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return description;
            }
            set
            {
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    doc.CommonProps.Description = (string)value.Value;
                    AfterChangeProperty(doc);
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        ///   Gets date of last modifcation of the cable drawing
        /// </summary>
        /// <value>
        ///   ApiWrp.DateTimeProperty containing the date when the cable drawing was last modified
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">
        ///   Thrown when API is not initialized.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   Thrown when object is no more valid.
        /// </exception>
        public override ApiWrp.DateTimeProperty LastModified
        {
            get
            {
                ApiWrp.DateTimeProperty lastModified;
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    lastModified = (ApiWrp.DateTimeProperty)doc.LastModified;
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return lastModified;
            }
        }


        /// <summary>
        ///   Gets the name of the person, who last modified the cable drawing
        /// </summary>
        /// <value>
        ///   String containing the name of the person, who last modified the cable drawing
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">
        ///   Thrown when API is not initialized.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        ///   Thrown when object is no more valid.
        /// </exception>
        public override ApiWrp.TextProperty LastModifiedBy
        {
            get
            {
                ApiWrp.TextProperty lastModifiedBy;
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    lastModifiedBy = (ApiWrp.TextProperty)doc.LastModifiedBy;
                    HpdAccessEnd(doc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }

                return lastModifiedBy;
            }
        }


        /// <summary>
        ///   Gets a value indicating whether the entity is valid.
        /// </summary>
        /// <value>
        ///   Returns <c>true</c> if the entity is valid; otherwise, returns <c>false</c>.
        /// </value>
        public override bool IsValid
        {
            // Validity is tested by trying to access the document. Only ObjectInvalidException
            // gives false. If the API is not initialized, the exception still reaches the caller.
            // The document is not released after this check.
            get
            {
                try
                {
                    return HpdAccessBegin(ApiDataReaderRequest.Common) != null;
                }
                catch (ObjectInvalidException)
                {
                    return false;
                }
            }
        }


        /// <summary>
        ///   Remove the cable drawing from the project
        /// </summary>
        /// <exception cref="FileOpenException">
        ///   Thrown when file is opened, cannot be deleted.
        /// </exception>
        /// <exception cref="FileLockedException">
        ///   Thrown when file is locked, cannot be deleted.
        /// </exception>
        public override void Remove()
        {
            try
            {
                // Deleting goes through the project, not through this document. OdoRemove is
                // raised with no document argument, after the delete.
                FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                doc.Project.DeleteDocument(doc);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(ProjectCore.Exceptions.FlexProjectFileOpenException), typeof(ProjectCore.Exceptions.FlexProjectFileLockedException));
            }
        }


        /// <summary>
        /// Lets the base class reach the document without knowing the FlexCableDrawing type.
        /// </summary>
        protected override IFlexStudioDocument HpdDocAccessBegin(ApiDataReaderRequest dataRequest)
        {
            return HpdAccessBegin(dataRequest);
        }


        protected override void HpdDocAccessEnd(IFlexStudioDocument hpdObject)
        {
            // The as cast gives null for any other document type, and HpdAccessEnd ignores null.
            HpdAccessEnd(hpdObject as FlexCableDrawing);
        }


        /// <summary>
        ///   Saves this cable drawing as another file.
        /// </summary>
        /// <param name="name">
        ///   Name of the new file(without extension). The file can be placed only in the folder with this cable drawing</param>
        /// <returns>
        ///   New object represents newly saved cable drawing.
        /// </returns>
        /// <exception cref="FileClosedException">
        ///   Thrown when document is not open.
        /// </exception>
        /// <exception cref="OperationFailedException">
        ///   Thrown when saving failed.
        /// </exception>
        /// <exception cref="FileLockedException">
        ///   Thrown when file is locked, can't be saved.
        /// </exception>
        /// <exception cref="FileOpenException">
        ///   Thrown when file is still open, can't be saved.
        /// </exception>
        /// <exception cref="FileWithSameNameExistsException">
        ///   Thrown when file with the name to save exists.
        /// </exception>
        public CableDrawing SaveAs(string name)
        {
            // Access happens before the try block, so a failure here is not resolved. The document
            // is read in Full, because a complete copy is needed to save under a new name.
            FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Full);
            FlexCableDrawing id;
            try
            {
                // Only an opened drawing can be saved as another file. A closed one throws
                // FileClosedException, which the resolver passes through unchanged.
                if (!doc.IsOpened)
                {
                    throw new FileClosedException("Document is closed.");
                }

                // The command history is cleared before saving. After SaveAs, undo cannot go back
                // past this point.
                doc.CommandInvoker.ClearHistoryList();

                id = doc.SaveAs(name);

                // OdoAdd is raised with this object as the sender, before the check on the result
                // below. So the event is raised even when SaveAs returned null.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, this, doc);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(FileClosedException));
            }

            // A null result from SaveAs without an exception means the save failed, and this is
            // reported as OperationFailedException.
            if (id == null)
            {
                throw new OperationFailedException();
            }

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null);

            // The returned object is a new API wrapper bound to the new document's ID. This
            // instance still refers to the original drawing.
            return new CableDrawing(id.ID);
        }


        /// <summary>
        ///   Gets or sets the name of the cable drawing. Name of cable drawing can't be changed if it is open.
        /// </summary>
        /// <value>
        ///   String containing name of the cable drawing
        /// </value>
        /// <exception cref="ProjectCore.Exceptions.FlexProjectErrorRenamingFile">
        ///   Thrown when error renaming file.
        /// </exception>
        /// <exception cref="ProjectCore.Exceptions.FlexProjectFileLockedException">
        ///   Thrown when the file is locked.
        /// </exception>
        /// <exception cref="ProjectCore.Exceptions.FlexProjectFileOpenException">
        ///   Thrown when the file is open.
        /// </exception>
        public override string Name
        {
            get
            {
                // The getter has no try block, so exceptions from HpdAccessBegin reach the caller
                // as thrown.
                FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                string name = doc.Name;
                HpdAccessEnd(doc);
                return name;
            }
            set
            {
                try
                {
                    FlexCableDrawing doc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Renaming goes through the project, which renames the file. Per the summary,
                    // this fails while the drawing is open, and the resolver passes the three
                    // rename exceptions through.
                    doc.Project.RenameDocument(doc, value);

                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(ProjectCore.Exceptions.FlexProjectErrorRenamingFile), typeof(ProjectCore.Exceptions.FlexProjectFileLockedException),
                                                         typeof(ProjectCore.Exceptions.FlexProjectFileOpenException));
                }
            }
        }
        #endregion


        #region Hpd Api Methods privates

        /// <summary>
        /// Every API member gets the live document through this method. The document is looked up
        /// by _ID on each call rather than held, so a drawing that was deleted or renamed is found
        /// again, or reported, every time. The method checks the API state first, then checks that
        /// the document exists, then loads data up to the level the caller asked for.
        /// </summary>
        internal FlexCableDrawing HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // check API state
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Get object instance
            FlexCableDrawing doc = FlexBaseOrganizer.FindInstance(_ID) as FlexCableDrawing;

            if (doc == null)
            {
                // File was deleted
                throw new ObjectInvalidException("Object with this ID (" + _ID + ") does not exist.");
            }

            // This relies on the numeric order of DataReaderStatus matching the order of
            // ApiDataReaderRequest, each level holding more data than the one before. A document
            // is re-read only when it holds less than the caller asked for. A request for less
            // than is already loaded reuses the data in memory.
            if ((int)doc.ReaderStatus < (int)dataRequest)
            {
                // When the loaded data goes beyond Metadata but still falls short of the request,
                // it is disposed before the deeper read. Doing so means Read starts from a base of
                // Metadata or less and does not stack new data on partly loaded data. A document
                // at Metadata or below is read on top of what it has.
                if ((int)doc.ReaderStatus > (int)DataReaderStatus.Metadata)
                {
                    doc.DisposeData();
                }
                // After this call the document holds at least the requested level. Callers such as
                // UpdateInternal and SaveAs rely on this before they touch the document's full
                // contents.
                doc.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
            }

            return doc;
        }


        /// <summary>
        /// Pairs with HpdAccessBegin. Passing null is allowed and does nothing. This lets the
        /// finally block in RestoreFlexCableDrawing call it even when the lookup threw before a
        /// document was assigned.
        /// </summary>
        internal void HpdAccessEnd(FlexCableDrawing hpdObject)
        {
            if (hpdObject != null)
            {
                // Only data loaded at the Common level is released here. Metadata and Full stay in
                // memory after the call, so repeated metadata reads and work on an opened, fully
                // read drawing do not reload the file each time.
                if (hpdObject.ReaderStatus == DataReaderStatus.Common)
                {
                    hpdObject.DisposeData();
                }

                // _ID is refreshed from the document because the document's ID can change during
                // the operation, for example after a rename. The next HpdAccessBegin then finds
                // the same document under its current ID.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
