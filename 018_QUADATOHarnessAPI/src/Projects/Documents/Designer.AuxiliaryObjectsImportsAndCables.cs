namespace QUADATO.Harness.API.Projects.Documents
{
    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Common.Enums;
    using QUADATO.Harness.API.DataStructures;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.LibraryParts;
    using QUADATO.Harness.API.LibraryParts.CableEntities;
    using QUADATO.Harness.API.Occurrences;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Exchange;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.IO;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.Actuator.Commands.Designer;
    using QUADATO.Harness.Actuator.Commands.Designer.Constraints;
    using QUADATO.Harness.Actuator.Commands.Designer.Import;
    using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands.AttachedParts;
    using QUADATO.Harness.Actuator.Commands.Designer.Support;
    using QUADATO.Harness.Actuator.DataRequests;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using QUADATO.Harness.Core.LibEntities.Enums;
    using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
    using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
    using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;
    using Unit = QUADATO.Harness.API.ApiProperties.Unit;
    using IOccCable = QUADATO.Harness.API.Occurrences.Interfaces.IOccCable;

    /// <summary> <c>Designer</c> object which stores all data of root document with type <c>Designer.hpd</c>. </summary>
    public abstract partial class Designer : GraphicDocument
    {
        /// <summary> Gets the <c>Command of Designer</c>.</summary>
        /// <param name="designer">The <c>FlexDesigner</c>.</param>
        /// <param name="part">The <c>BaseLibraryPart</c>.</param>
        /// <param name="parentOcc">The parent occurrence <c>BaseOccurrence</c>.</param>
        /// <param name="linkType">The LinkType.</param>
        /// <returns>Returns base command for place attached part.</returns>
        private CmdD3DPlaceAttachedPartsR GetPlaceAttachedPartCommand(FlexDesigner designer, BaseLibraryPart part,
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence parentOcc,
            LinkType linkType)
        {
            // The version and GUID of the library part are copied into a new key for the place
            // command.
            GUIDVer guidVer = new GUIDVer(part.GuidVer.GUID, part.GuidVer.Version);
            if (null != part)
            {
                // The order of the type checks picks the command. A part that matches none of
                // these types returns null.
                if (part is LibCavityPlug)
                {
                    return new CmdD3DPlaceCavityPlugDynamic(designer, guidVer, parentOcc, linkType);
                }
                else if (part is LibWireTerminal)
                {
                    return new CmdD3DPlaceWireTerminalDynamic(designer, guidVer, parentOcc, linkType);
                }
                else if (part is LibCavitySeal)
                {
                    return new CmdD3DPlaceCavitySealDynamic(designer, guidVer, parentOcc, linkType);
                }
                else if (part is LibUserDefinedAccessory)
                {
                    return new CmdD3DPlaceCustomAttachedPartDynamic(designer, guidVer, parentOcc, linkType);
                }
                else if (part is LibMultipleSeal)
                {
                    return new CmdD3DPlaceMultipleSealDynamic(designer, guidVer, parentOcc, linkType);
                }
            }
            return null;
        }
        /// <summary> Places a dummy pin to the current <c>Designer.hpd</c>.</summary>
        /// <param name="position"><c>Position</c> where to place the pin.</param>
        /// <exception cref="InvalidOperationException">No active designer available to execute the requested operation!</exception>
        /// <exception cref="ArgumentNullException">Argument can't be null.</exception>
        /// <returns>Returns placed dummy pin.</returns>
        public IOccAuxiliaryPin PlaceAuxiliaryPin(TransformProperty<LengthProperty> position)
        {
            FlexDesigner designer = null;
            try
            {
                Validations.ValidateNonNullArgument(() => position);

                designer = PrepareDesigner();
                // The position is converted to meters in place before its components are read, so
                // the caller's object is changed as well.
                position.Convert(Unit.Meter);
                // The components are narrowed from double to float for the engine's vector type.
                var point = new Vector3((float)position.X.Value, (float)position.Y.Value, (float)position.Z.Value);

                var cmd = new CmdD3DPlaceDummyPinDynamic(designer, point);
                RunCommand(cmd);
                // Access to the designer is ended in the finally block, also when a step throws.

                // The result is cast with "as", so a result of another type comes back as null
                // instead of throwing.
                return GetCmdResult(cmd) as IOccAuxiliaryPin;
            }
            catch (Exception ex)
            {
                // Every exception is passed through the resolver, so callers see the API's own
                // exception types.
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(designer);
            }
        }
        /// <summary> Places an auxiliary point.</summary>
        /// <remarks> The API user (caller) is responsible for disposing the returned instance <c>IOccAuxiliaryPoint</c> when it is not used anymore.</remarks>
        /// <param name="position">The position of new auxiliary point.</param>
        /// <returns>The placed auxiliary point.</returns>
        /// <exception cref="InvalidOperationException">
        /// No active designer to handle the request or viewer is in view-only mode.
        /// </exception>
        /// <exception cref="ArgumentNullException">Argument can't be null.</exception>
        public IOccAuxiliaryPoint PlaceAuxiliaryPoint(TransformProperty<LengthProperty> position)
        {
            FlexDesigner designer = null;
            try
            {
                Validations.ValidateNonNullArgument(() => position);

                designer = PrepareDesigner();
                var cmd = new CmdD3DPlaceSupportPoint(designer);
                Point3 snappedPosition = ConvertPosition(position);
                _ = cmd.WithInput(new SnappedPositionInput(snappedPosition));

                RunCommand(cmd);

                return GetCmdResult(cmd) as IOccAuxiliaryPoint;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(designer);
            }
        }

        /// <summary>
        /// The position is converted to meters in place, so the caller's property is changed, and
        /// then narrowed to a float point.
        /// </summary>
        private Point3 ConvertPosition(TransformProperty<LengthProperty> position)
        {
            // The conversion must come before the components are read; otherwise X, Y and Z would
            // still be in the caller's unit.
            position.Convert(Unit.Meter);
            return new Point3((float)position.X.Value, (float)position.Y.Value, (float)position.Z.Value);
        }

        /// <summary> Places an auxiliary plane.</summary>
        /// <remarks> The API user (caller) is responsible for disposing the returned instance <c>IOccAuxiliaryPlane</c> when it is not used anymore.</remarks>
        /// <param name="startPosition">The start position of new auxiliary plane.</param>
        /// <param name="endPosition">The end position of new auxiliary plane.</param>
        /// <returns>The new placed auxiliary plane.</returns>
        /// <exception cref="InvalidOperationException">
        /// No active designer to handle the request or viewer is in view-only mode.
        /// </exception>
        /// <exception cref="ArgumentNullException">Argument can't be null.</exception>
        public IOccAuxiliaryPlane PlaceAuxiliaryPlane(TransformProperty<LengthProperty> startPosition, TransformProperty<LengthProperty> endPosition)
        {
            FlexDesigner designer = null;
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { startPosition, endPosition });

                designer = PrepareDesigner();
                var cmd = new CmdD3DPlaceSupportPlane(designer);
                Point3 startSnappedPosition = ConvertPosition(startPosition);
                // The order of inputs matters: the first snapped position becomes the start and
                // the second becomes the end.
                _ = cmd.WithInput(new SnappedPositionInput(startSnappedPosition));

                Point3 endSnappedPosition = ConvertPosition(endPosition);
                _ = cmd.WithInput(new SnappedPositionInput(endSnappedPosition));

                RunCommand(cmd);

                return GetCmdResult(cmd) as IOccAuxiliaryPlane;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(designer);
            }
        }

        /// <summary> Places an auxiliary coordinate system.</summary>
        /// <remarks> The API user (caller) is responsible for disposing the returned instance <c>IOccAuxiliaryCoordinateSystem</c> when it is not used anymore.</remarks>
        /// <param name="position">The position of new auxiliary coordinate system.</param>
        /// <returns>The placed auxiliary coordinate system.</returns>
        /// <exception cref="InvalidOperationException">
        /// No active designer to handle the request or viewer is in view-only mode.
        /// </exception>
        /// <exception cref="ArgumentNullException">Argument can't be null.</exception>
        public IOccAuxiliaryCoordinateSystem PlaceAuxiliaryCoordinateSystem(TransformProperty<LengthProperty> position)
        {
            try
            {
                Validations.ValidateNonNullArgument(() => position);

                FlexDesigner designer = PrepareDesigner();
                var cmd = new CmdD3DPlaceSupporCS(designer);
                Point3 snappedPosition = ConvertPosition(position);
                _ = cmd.WithInput(new SnappedPositionInput(snappedPosition));

                RunCommand(cmd);
                HpdAccessEnd(designer);

                return GetCmdResult(cmd) as IOccAuxiliaryCoordinateSystem;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary> Places an auxiliary line.</summary>
        /// <remarks> The API user (caller) is responsible for disposing the returned instance <c>IOccAuxiliaryLine</c> when it is not used anymore.</remarks>
        /// <param name="startPosition">The start position of new auxiliary line.</param>
        /// <param name="endPosition">The end position of new auxiliary line.</param>
        /// <returns>The placed auxiliary line.</returns>
        /// <exception cref="InvalidOperationException">
        /// No active designer to handle the request or viewer is in view-only mode.
        /// </exception>
        /// <exception cref="ArgumentNullException">Argument can't be null.</exception>
        public IOccAuxiliaryLine PlaceAuxiliaryLine(TransformProperty<LengthProperty> startPosition, TransformProperty<LengthProperty> endPosition)
        {
            FlexDesigner designer = null;
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { startPosition, endPosition });

                designer = PrepareDesigner();
                var cmd = new CmdD3DPlaceSupportLine(designer);
                Point3 startSnappedPosition = ConvertPosition(startPosition);
                // The start point is queued before the end point. The command reads the inputs in
                // the order they were added.
                _ = cmd.WithInput(new SnappedPositionInput(startSnappedPosition));

                Point3 endSnappedPosition = ConvertPosition(endPosition);
                _ = cmd.WithInput(new SnappedPositionInput(endSnappedPosition));

                RunCommand(cmd);

                return GetCmdResult(cmd) as IOccAuxiliaryLine;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(designer);
            }
        }

        /// <summary>Creates constraints between given occurrences.</summary>
        /// <remarks> The API user (caller) is responsible for disposing the returned instances of <c>IOccConstraintSimple</c> when they are not used anymore.</remarks>
        /// <param name="master">The master occurence for ne placed constraints.</param>
        /// <param name="slaves">The slave occcurrences.</param>
        /// <returns>The collection of new placed constraints.</returns>
        /// <exception cref="ArgumentNullException">Argument can't be null.</exception>
        /// <exception cref="InvalidOperationException">
        /// No active designer to handle the request or viewer is in view-only mode.
        /// </exception>
        public IEnumerable<IOccConstraintSimple> CreateConstraints(IOccurrence master, IEnumerable<IOccurrence> slaves)
        {
            FlexDesigner designer = null;
            try
            {
                Validations.ValidateNonNullArgumentsWithCollections(() => new object[] { master, slaves });

                // At least one slave is required. An empty collection throws before any designer
                // access is prepared.
                if (!slaves.Any())
                {
                    throw new ArgumentException("At least one slave has to be entered");
                }

                designer = PrepareDesigner();

                // Slaves are unwrapped to internal occurrences through common read access. An
                // element that is not a BaseOccurrence maps to null.
                IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> flatSlaves = slaves.Select(slave => (slave as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Common));

                var cmd = new CmdD3DCreateConstraint(designer, (master as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Common), flatSlaves);
                RunCommand(cmd);

                // Results come from the command's sorted list of created occurrences, so the
                // returned order follows that list.
                return cmd.CreatedOccurrenceSorted.Select(o => OccFactory.GetApiOccurrence(o) as IOccConstraintSimple);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(designer);
            }
        }

        /// <summary>Locks end points to connectors.</summary>
        /// <remarks> The API user (caller) is responsible for disposing the returned instance <c>IOccConstraintSimple</c> when it is not used anymore.</remarks>
        /// <param name="endPoints">The end points.</param>
        /// <returns>The collection of new placed constraints.</returns>
        public IEnumerable<IOccConstraintSimple> LockEndPointsToConnector(IEnumerable<IOccEndControlPoint> endPoints)
        {
            FlexDesigner designer = null;
            try
            {
                Validations.ValidateNonNullArgumentsWithCollections(() => new object[] { endPoints });

                // An empty collection is rejected explicitly, since the command would otherwise
                // create no constraints.
                if (!endPoints.Any())
                {
                    throw new ArgumentException("Minimal one end point has to be entered");
                }

                designer = PrepareDesigner();

                // Each end point is unwrapped to its internal OccEndPoint through common read
                // access. An input that is not a BaseOccurrence becomes null here.
                IEnumerable<OccEndPoint> flatSlaves = endPoints.Select(e => (e as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Common) as OccEndPoint);

                // Every end point is checked before the command is created. A single end point
                // that is already constrained, or that has no connectable connector, rejects the
                // whole call and nothing is locked.
                foreach (OccEndPoint endPoint in flatSlaves)
                {
                    IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> constrainedConnector = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.GetConstrainedImediateMasters<QUADATO.Harness.ProjectCore.Occurrences.Constraints.OccConstraintSimple, QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>(endPoint);
                    IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> connectors = endPoint.GetConnectableConnectors();

                    if (constrainedConnector.Any())
                    {
                        throw new ArgumentException("Endpoint already has a constrained connector [" + endPoint.Name + "]");
                    }

                    if (!connectors.Any())
                    {
                        throw new ArgumentException("No available connector for control point [" + endPoint.Name + "]");
                    }
                }

                var cmd = new CmdD3DLockEndPointsToConnector(designer, flatSlaves);
                RunCommand(cmd);

                return cmd.CreatedOccurrences.Select(o => OccFactory.GetApiOccurrence(o) as IOccConstraintSimple);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(designer);
            }
        }

        /// <summary> The API method for importing 3D part.</summary>
        /// <remarks> The API user (caller) is responsible for disposing the returned instance <c>IOccPart</c> when it is not used anymore.</remarks>
        /// <param name="path">The path to the part.</param>
        /// <returns>Returns an instance of API part.</returns>
        /// <exception cref="InvalidOperationException">No active designer to handle the request or viewer is in view-only mode.</exception>
        /// <exception cref="FileNotFoundException">File not found.</exception>
        /// <exception cref="FileExtensionException">3D format not supported.</exception>
        public IOccPart Import3DPart(string path)
        {
            FlexDesigner designer = null;
            try
            {
                Validations.ValidateNonNullArgument(() => path);

                // The license is checked before the extension check and the file check, so an
                // unlicensed call fails first.
                CheckLicense();

                string extension = FlexIOBase.GetExtension(path)?.ToLower();
                // Both the given extension and the supported list are lower-cased, so matching
                // ignores case. A path with no extension yields null and is rejected.
                if (!Supported3DImportFormats.Select(e => e.ToLower()).Contains(extension))
                {
                    throw new FileExtensionException($"'{extension}' is not supported.");
                }

                // The file must exist. This check comes after the extension check, so a missing
                // file with an unsupported extension reports the extension error.
                if (!FlexIOBase.FileExists(path))
                {
                    throw new FileNotFoundException(path);
                }

                designer = PrepareDesigner();
                var cmd = new CmdD3DImportMultiGraphicsRDynamic(designer, path);
                RunCommand(cmd);

                return GetCmdResult(cmd) as IOccPart;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(designer);
            }
        }

        /// <summary> Gets supported 3D import formats.</summary>
        /// <returns>Returns extensions list.</returns>
        public static IEnumerable<string> Supported3DImportFormats => ExchangeManager.Import3DExtensions;

        /// <summary> The API method for importing image.</summary>
        /// <remarks> The API user (caller) is responsible for disposing the returned instance <c>IOccImage</c> when it is not used anymore.</remarks>
        /// <param name="path">The path to the image.</param>
        /// <param name="position">The position of the image.</param>
        /// <param name="height">Optional height of the image.</param>
        /// <param name="width">Optional width of the image.</param>
        /// <returns>Returns an instance of API image.</returns>
        /// <exception cref="InvalidOperationException">No active designer to handle the request or viewer is in view-only mode.</exception>
        /// <exception cref="FileNotFoundException">File not found.</exception>
        /// <exception cref="FileExtensionException">3D format not supported.</exception>
        public IOccImage ImportImage(string path, TransformProperty<LengthProperty> position, LengthProperty height, LengthProperty width)
        {
            FlexDesigner designer = null;
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { path, position });

                string extension = FlexIOBase.GetExtension(path)?.ToLower();
                // Only the path's extension is lower-cased here; the supported list is compared as
                // it is.
                if (!ExchangeManager.ImportImageExtensions.Contains(extension))
                {
                    throw new FileExtensionException($"'{extension}' is not supported.");
                }

                if (!FlexIOBase.FileExists(path))
                {
                    throw new FileNotFoundException(path);
                }

                // Height and width are optional. A null value is passed on as a null value holder.
                designer = PrepareDesigner();
                var cmd = new CmdD3DImportImageWithSizeR(designer, path, height?.GetValueHolder(), width?.GetValueHolder());
                // The value list is read as X, Y, Z at indexes 0, 1 and 2. Unlike ConvertPosition,
                // no conversion to meters is made before the values are read.
                ValueHolderList points = position.GetValueHolderList();
                cmd.FirstPoint = new Point3((float)points[0].NumVal, (float)points[1].NumVal, (float)points[2].NumVal);

                RunCommand(cmd);

                return GetCmdResult(cmd) as IOccImage;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(designer);
            }
        }
        /// <summary>
        /// Places Cable in Designer.
        /// </summary>
        /// <param name="apiLibCable">The mapped <see cref="QUADATO.Harness.Core.Cable"/> </param>
        /// <param name="connections">The mapped <see cref="QUADATO.Harness.Core.Connection"/> </param>
        /// <param name="positionData">The mapped <see cref="QUADATO.Harness.Core.CableLayersPositionData"/> </param>
        /// <param name="linkType">The mapped <see cref="QUADATO.Harness.Core.LinkType"/> </param>
        /// <returns> Returns placed instance of <see cref="Core.OccCable"/> . </returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.APIException">if connections are inccorectly mapped </exception>
        public IOccCable PlaceCable(BaseLibCable apiLibCable, Dictionary<CableWireInfo, Connection> connections, CableLayersPositionData positionData, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            FlexDesigner designer = null;
            try
            {
                // The mapping check runs before any designer access is opened. When it fails, the
                // callback unlocks the mappings that were passed in, and nothing has been placed
                // yet.
                this.ConnectionMappingCheck(connections, () => { UnlockMappings(connections); });
                var connectionsMapping = new Dictionary<string, Connection>();
                // Connections are keyed again by wire Id so that later steps can match by string.
                // Two keys with the same Id make Add throw, so duplicate wire Ids are rejected
                // before anything is placed.
                foreach (KeyValuePair<CableWireInfo, Connection> map in connections)
                {
                    connectionsMapping.Add(map.Key.Id, map.Value);
                }
                // The layer structure is validated against the Id-keyed mapping before the cable
                // is looked up or placed. A structural error therefore leaves the document
                // unchanged.
                positionData.CheckStructureValidity(connectionsMapping);
                // Full access is requested because the library pool, the placement command and the
                // wiring of latent wires all run against this one designer instance. The finally
                // block ends the access.
                designer = HpdAccessBegin(ApiDataReaderRequest.Full);
                // The cable is looked up in the designer's library pool by GUID and version. If
                // the entity is missing or is not a CableBase, the result is null and the method
                // ends in the "not found" branch below.
                CableBase flatCable = designer.FlexLibraryPool.GetEntity(new GUIDVer(apiLibCable.GuidVer.GUID, apiLibCable.GuidVer.Version), true, true) as CableBase;
                if (flatCable is Cable cable)
                {

                    Cable currentPart = cable;
                    // A cable may have more wires than connections, but never fewer. For example,
                    // a 4-wire cable accepts 0 to 4 mapped connections and rejects 5.
                    if (currentPart.WireCount.ValueHolder.NumVal < connections.Count)
                    {
                        throw new ArgumentException("More connections than number of cable wires.");
                    }
                    var topStartPosition = this.CreateCableSnappedPositionData(designer, positionData.TopLayerEnd1, positionData.TopTopLayerControlPoints.WhereNotNull(), positionData.TopLayerEnd2);
                    var layerPositions = this.CreateCableSubPartsPositionData(designer, positionData.SublayersPositionData);
                    // With no sublayer positions the single-layer forked command is used.
                    // Otherwise the multi-layer variant receives the same top positions plus the
                    // sublayer data.
                    CmdD3DPlaceCableForkedWithCPsAHDynamic cableCommand =
                        layerPositions.IsNullOrEmpty()
                        ? new CmdD3DPlaceCableForkedWithCPsAHDynamic(designer, currentPart, topStartPosition, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType)
                        : new CmdD3DPlaceMultiLayerCableForkedAHDynamic(designer, currentPart, topStartPosition, layerPositions, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                    RunCommand(cableCommand);
                    // Any status other than SUCCESS is turned into an exception, so later steps
                    // never read CreatedOccurrence from a failed placement.
                    if (cableCommand.Status != CommandStatus.FINISHED_SUCCESSFUL)
                    {
                        throw new PartPlacementFailedException("Placement of cable failed.");
                    }
                    var wire = (OccCableForked)cableCommand.CreatedOccurrence;

                    // Latent wires are connected before the API wrapper is created and before
                    // middle control points are inserted. The control-point step receives the
                    // Id-keyed mapping as well.
                    this.ConnectCableLatentWires(wire, connectionsMapping, designer);

                    IOccCable occCable = OccFactory.GetApiOccurrence(wire) as IOccCable;

                    this.InsertWireMiddleControlPoints(designer, occCable, positionData, connectionsMapping);

                    return occCable;
                }
                // FlatCable is rejected explicitly so the caller gets a different message than for
                // a cable that is absent from the library.
                if (flatCable is FlatCable)
                {
                    throw new ArgumentException("Provided apiLibCable is a Flat cable. Use another method for placing Flat cable.");
                }
                else
                {
                    throw new ArgumentException("Cable not found in library.");
                }
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            finally
            {
                // This runs whether placement succeeds or throws, so access opened at the start of
                // the method is always closed. When the failure happens before access begins,
                // designer is still null when it is passed here.
                HpdAccessEnd(designer);
            }
        }
    }
}
