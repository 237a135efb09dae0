/*
 * Adds designer-document operations for rapid-prototype connectors, wires, cables and ribbon
 * cables, plus shield disconnection, wire harness creation, and control points, cable ties and
 * labels on paths. Most public operations follow the same order: check the arguments, get the
 * designer with PrepareDesigner, build a designer command, run it with RunCommand, close access
 * with HpdAccessEnd, and wrap the created occurrence as an API interface. Private helpers turn API
 * positions and connection lists into the designer's snapped positions, control point infos and
 * pin pairs, converting lengths to meters before reading them. Exceptions in the try blocks go
 * through ResolveAllExceptions before being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using static QUADATO.Harness.API.Common.Validations;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.DataStructures.RapidPrototypes;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using BaseOccurrence = QUADATO.Harness.API.Occurrences.BaseOccurrence;
using IOccPin = QUADATO.Harness.ProjectCore.IOccPin;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;

namespace QUADATO.Harness.API.Projects.Documents
{
    public abstract partial class Designer : GraphicDocument
    {
        /// <summary>
        /// Disconnects shield node from root and places it in root's parent or grid if the shield has no parent.
        /// </summary>
        /// <param name="shieldNode"> Node to be disconnected (a shield wire end is replaced by its related shield end). </param>
        public void DisconnectShield([EHNotNull] IOccShieldEnd shieldNode)
        {
            try
            {
                // Only the argument itself is null-checked here. A shield wire end is then swapped
                // for its related shield end, so every later check runs on the shield end, not the
                // wire end.
                Validations.ValidateNonNullArguments(() => new object[] { shieldNode });

                // The designer obtained here is used for the master-occurrence lookup and for the
                // command. It is passed back to HpdAccessEnd once the command has run.
                var designer = PrepareDesigner();
                if (shieldNode is IOccShieldWireEnd shieldWire)
                {
                    shieldNode = shieldWire.RelatedShieldEnd;
                }

                // Reads the occurrence's designer data with a full request. The pattern match
                // fails when the input is not a BaseOccurrence, because ?. yields null, and also
                // when the data is not an OccNode; both cases get the wrong-type message.
                if (!((shieldNode as BaseOccurrence)?.HpdAccessBegin(ApiDataReaderRequest.Full) is OccNode occNode))
                {
                    throw new ArgumentException(GetWrongNodeTypeErrMessage(shieldNode.ID));
                }

                // At least one master occurrence must be a cables shield graph that can be
                // transformed to conductive. Otherwise the node is reported as not belonging to a
                // conductive shield.
                if (!designer.GetMasterOccs(occNode).OfType<OccCablesShieldGraph>().Any(o => o.CanTransformToConductive()))
                {
                    throw new ArgumentException(GetWrongParentTypeErrMessage(shieldNode.ID));
                }

                // The third check requires the node to be the end point of a connected shield
                // branch. The disconnect command is built only after all three checks pass.
                if (!occNode.IsEndPointOfConnectedCableShieldBranch())
                {
                    throw new ArgumentException($@"Provided shield end node (ID={shieldNode.ID}) is not connected.");
                }

                var command = new CmdD3DDisconnectShieldWire(designer, occNode);
                RunCommand(command);
                HpdAccessEnd(designer);
            }
            catch (Exception e)
            {
                // Any exception, including the argument exceptions thrown above, goes through
                // ResolveAllExceptions, and whatever that returns is thrown to the caller.
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Builds the message for nodes whose designer data is not an OccNode. It takes the API ID
        /// so the message names the caller's occurrence.
        /// </summary>
        private string GetWrongNodeTypeErrMessage(string occId)
        {
            return $@"Provided end node (ID={occId}) has wrong type.";
        }

        /// <summary>
        /// Used when none of the node's master occurrences is a shield graph that can become
        /// conductive.
        /// </summary>
        private string GetWrongParentTypeErrMessage(string occId)
        {
            return $@"Provided end node (ID={occId}) does not belong to a conductive shield.";
        }

        /// <summary>
        /// Place rapid prototype connector.
        /// </summary>
        /// <param name="position">  Position of created occ. </param>
        /// <param name="rotation">  Rotation of created occ. </param>
        /// <param name="definition"> Definition. </param>
        /// <returns> Rapid prototype connector placed in document. </returns>
        [EHNotNull]
        public IRapidConnectableObjectBase PlaceRapidPrototypeConnector(
            [EHNotNull] TransformProperty<LengthProperty> position,
            [EHNotNull] TransformProperty<AngleProperty> rotation,
            [EHCanBeNull] RapidConnectorDefinition definition = null)
        {
            try
            {
                // The definition is not checked because null is allowed; a null definition is
                // replaced by a default one further down.
                Validations.ValidateNonNullArguments(() => new object[] { position, rotation });

                var designer = PrepareDesigner();

                // Components 0, 1 and 2 of each value-holder list are read as X, Y and Z and
                // narrowed to float, with no unit conversion in this method. Example: a position
                // holding 0.1, 0.2, 0.3 gives the location (0.1f, 0.2f, 0.3f).
                ValueHolderList locationVhs = position.GetValueHolderList();
                ValueHolderList rotationVhs = rotation.GetValueHolderList();
                Vector3 location = new Vector3((float)locationVhs[0].NumVal, (float)locationVhs[1].NumVal, (float)locationVhs[2].NumVal);
                Vector3 rot = new Vector3((float)rotationVhs[0].NumVal, (float)rotationVhs[1].NumVal, (float)rotationVhs[2].NumVal);
                if (definition is null)
                {
                    definition = new RapidConnectorDefinition();
                }

                RPConnectorDefinition rpDefinition = definition.GetHpDDefinition();
                // The placement reaches the command as one prepared snapped-position input. That
                // input is a transform built from the location, the rotation and a unit scale of
                // (1, 1, 1).
                CmdD3DPlaceRPConnectorR command =
                    new CmdD3DPlaceRPConnectorR(designer, rpDefinition)
                    {
                        PreparedInputs = new List<Input>
                            { new SnappedPositionInput(Matrix4.FromTransform(location, rot, new Vector3(1f, 1f, 1f))) }
                    };

                RunCommand(command);

                HpdAccessEnd(designer);

                // OccFactory wraps the created designer occurrence. The as-cast gives null rather
                // than throwing if the wrapper does not implement IRapidConnectableObjectBase.
                return OccFactory.GetApiOccurrence(command.CreatedOccurrence) as IRapidConnectableObjectBase;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Places rapid prototype wire.
        /// </summary>
        /// <param name="pin1"> Pin1. </param>
        /// <param name="pin2"> Pin2. </param>
        /// <param name="controlPointsPositions">  List of positions of control points of wire. </param>
        /// <param name="definition"> Definition. </param>
        /// <returns> Wire placed in document. </returns>
        [EHNotNull]
        public IOccRapidWire PlaceRapidPrototypeWire(
            [EHNotNull] IPinBase pin1,
            [EHNotNull] IPinBase pin2,
            List<TransformProperty<LengthProperty>> controlPointsPositions,
            [EHCanBeNull] RapidWireDefinition definition = null)
        {
            try
            {
                // The pin and control point data is built before the designer is prepared, so any
                // exception raised there comes before PrepareDesigner runs. The result provides
                // the start and end pins, the start and end control points, and the middle control
                // point positions.
                DataPlaceWire data = PrepareDataPlaceWire(pin1, pin2, controlPointsPositions);

                var designer = PrepareDesigner();

                if (definition is null)
                {
                    definition = new RapidWireDefinition();
                }

                RPWireDefinition rpDefinition = definition.GetHpDDefinition();
                // The library pool supplies the wire entity that matches the rapid definition, and
                // the placement command lays that entity between the two pins.
                Wire wire = designer.FlexLibraryPool.GetEntityRPWire(rpDefinition) as Wire;

                // The wire is placed with a mandatory link type, unlike the ribbon cable overloads
                // below, which pass ApiLinkType.None.
                var command = new CmdD3DPlaceWireWithCPsDynamic(
                    designer,
                    wire,
                    data.StartPin,
                    data.EndPin,
                    data.StartCp,
                    data.MiddleCPsPositions,
                    data.EndCp,
                    LinkType.Mandatory);

                RunCommand(command);

                HpdAccessEnd(designer);

                return OccFactory.GetApiOccurrence(command.CreatedOccurrence) as IOccRapidWire;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Places rapid prototype cable.
        /// </summary>
        /// <param name="insulatorEnd1"> Insulator 1 end. </param>
        /// <param name="insulatorControlPoints">  The insulator control points. </param>
        /// <param name="insulatorEnd2"> Insulator 2 end. </param>
        /// <param name="connections"> Latent wire connections. </param>
        /// <param name="definition"> Definition. </param>
        /// <returns> Rapid cable placed in document. </returns>
        [EHNotNull]
        public IOccRapidCable PlaceRapidPrototypeCable(
            [EHNotNull] PlacePosition insulatorEnd1, 
            [EHNotNull] [EHEmptyEnumerableAllowed] List<TransformProperty<LengthProperty>> insulatorControlPoints, 
            [EHNotNull] PlacePosition insulatorEnd2, 
            [EHNotNull] [EHEmptyEnumerableAllowed] List<Connection> connections,
            [EHCanBeNull] RapidCableDefinition definition = null)
        {
            try
            {
                // The lists are checked for null but may be empty. With no control points, the
                // cable has only its two ends; with no connections, none of its latent wires is
                // activated.
                Validations.ValidateNonNullArguments(() => new object[]
                { insulatorEnd1,  insulatorEnd2, insulatorControlPoints, connections});

                // Rejects the call if any connection names a flat pin on either side. A null pin
                // side is ignored by this check.
                if (connections.Count(c => (c.Pin1 != null && c.Pin1.IsFlat) ||
                    (c.Pin2 != null && c.Pin2.IsFlat)) > 0)
                {
                    throw new ConnectionException("Cannot connect cable to ribbon pin.");
                }

                // An insulator end may be a free position, meaning its Occurrence is null, or a
                // grouped pin; any other occurrence type is refused.
                if (insulatorEnd1.Occurrence != null && !(insulatorEnd1.Occurrence is IOccGroupedPin))
                {
                    throw new ConnectionException("Insulator can be connect only with grouped pin.");
                }

                if (insulatorEnd2.Occurrence != null && !(insulatorEnd2.Occurrence is IOccGroupedPin))
                {
                    throw new ConnectionException("Insulator can be connect only with grouped pin.");
                }

                // The two ends are compared by ID only when both are occurrences, so two free
                // positions never trip this check.
                if (insulatorEnd1.Occurrence != null && insulatorEnd2.Occurrence != null &&
                    insulatorEnd1.Occurrence.ID == insulatorEnd2.Occurrence.ID)
                {
                    throw new ConnectionException("Cannot connect both sides of insulator to the same grouped pin.");
                }

                // Connections with a missing pin are filtered out first. A half-specified
                // connection is therefore allowed, and only a wire whose two pins share an ID is
                // refused.
                if (connections.Where(c => c.Pin1 != null && c.Pin2 != null)
                    .Any(c => c.Pin1?.ID == c.Pin2?.ID))
                {
                    throw new ConnectionException("Cannot connect both sides of wire to the same pin.");
                }

                // Each non-null control point is counted against the whole list with Equals, so
                // any value that appears twice rejects the call. Example: the points A, B, A give
                // a count of 2 for A and throw, while A, B, C passes.
                if (insulatorControlPoints.WhereNotNull().Any(icp => insulatorControlPoints.Count(p => p.Equals(icp)) > 1))
                {
                    throw new ArgumentException("Each position of a control point can only be used once.");
                }

                var designer = PrepareDesigner();

                if (definition is null)
                {
                    definition = new RapidCableDefinition();
                }

                var rpDefinition = definition.GetHpDDefinition();
                // The wire count is checked after the designer definition is built but before any
                // entity or command is created. Example: a definition with 3 wires and 4
                // connections throws, while 3 connections or fewer pass.
                if (definition.NumberOfWires < connections.Count)
                {
                    throw new ArgumentException("More connections than number of cable wires.");
                }

                Cable cable = designer.FlexLibraryPool.GetEntityRPCable(rpDefinition) as Cable;

                // Null control points are dropped here, as in the duplicate check. The points are
                // ordered end 1, then the middle points, then end 2.
                List<SnappedPositionData> list = 
                    CreateCableSnappedPositionData(designer, insulatorEnd1,
                        insulatorControlPoints.WhereNotNull(), insulatorEnd2);

                CmdD3DPlaceCableForkedWithCPsAHDynamic command = new CmdD3DPlaceCableForkedWithCPsAHDynamic(designer, cable, list, LinkType.Mandatory);
                RunCommand(command);
                // A direct cast is used here, so a created occurrence of another type throws
                // InvalidCastException, which the catch passes to ResolveAllExceptions.
                var placedCable = (OccCableForked)command.CreatedOccurrence;

                ConnectCableLatentWires(placedCable, connections, designer);

                // HpdAccessEnd comes after the latent wire activation commands, so every command
                // of this placement runs before access to the designer is closed.
                HpdAccessEnd(designer);

                return OccFactory.GetApiOccurrence(placedCable) as IOccRapidCable;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Places rapid prototype ribbon cable. Ribbon cable is part of ribbon cable system that is connected
        /// to ribbon pins. Ribbon pins could be grouped related to group sides, so the branch of related
        /// ribbon cable is tied to the end side for which the pin was accessed by this method and to
        /// the related sides of this ribbon pin.
        /// </summary>
        /// <param name="ribbonPin1"> First pin. </param>
        /// <param name="ribbonPin2"> Second pin. </param>
        /// <param name="ribbonCableControlPoints"> List of control point of the branch of ribbon cable. </param>
        /// <param name="connections"> List of connections / latent wires (should match number of children
        ///     of the flat pins of created ribbon cable). </param>
        /// <param name="definition"> Definition. </param>
        /// <returns> Rapid ribbon cable placed in document. </returns>
        [EHNotNull]
        public IOccRapidRibbonCable PlaceRapidPrototypeRibbonCable(
            [EHNotNull] IOccRibbonPin ribbonPin1,
            [EHNotNull] IOccRibbonPin ribbonPin2,
            [EHNotNull] List<PlacePosition> ribbonCableControlPoints,
            [EHNotNull] [EHEmptyEnumerableAllowed] List<Connection> connections,
            [EHCanBeNull] RapidRibbonCableDefinition definition = null)
        {
            try
            {
                // A null definition is replaced by a default one. PlaceRibbonCableInternal
                // receives null as its first argument and ApiLinkType.None, and its result is cast
                // with as to the rapid ribbon cable interface.
                if (definition is null)
                {
                    definition = new RapidRibbonCableDefinition();
                }

                return PlaceRibbonCableInternal(
                    null, 
                    ribbonPin1, 
                    ribbonPin2, 
                    ribbonCableControlPoints,
                    connections, 
                    ApiLinkType.None, 
                    definition) as IOccRapidRibbonCable;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Places rapid prototype ribbon cable. List of input data of each branch is specified - it is the list
        /// of first (the fist structure of branch input data is a root of first branch, and so on). The structure
        /// of input data of branch contains specification of a pin (or pins) that is the end of branch (if
        /// the first pin specification is grouped pin, then it means that the branch ends in this grouped pin
        /// and for the second - it is analogous) and optionally a list of control points of the branch.
        /// </summary>
        /// <param name="branches"> Branches. </param>
        /// <param name="connections"> List of connections / latent wires (should match number of children
        ///     of the flat pins of created ribbon cable). </param>
        /// <param name="definition"> Definition. </param>
        /// <returns> Rapid ribbon cable placed in document. </returns>
        [EHNotNull]
        public IOccRapidRibbonCable PlaceRapidPrototypeRibbonCable(
            [EHNotNull] List<RibbonCableInputBranchInfo> branches,
            [EHNotNull] [EHEmptyEnumerableAllowed] List<Connection> connections,
            [EHCanBeNull] RapidRibbonCableDefinition definition = null)
        {
            try
            {
                // Uses the same defaulting as the pin-pair overload, but here each branch info
                // carries its own end pins and control points.
                if (definition is null)
                {
                    definition = new RapidRibbonCableDefinition();
                }

                return PlaceRibbonCableInternal(
                    null,
                    branches,
                    connections,
                    ApiLinkType.None,
                    definition) as IOccRapidRibbonCable;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Pairs the cable's latent wires, in ChildrenFlat order, with the connections by index,
        /// and activates each wire whose connection names both pins. Example: the connections
        /// (a,b), (null,c), (d,e) activate the first wire between a and b, leave the second as it
        /// is, and activate the third between d and e. Latent wires beyond the connection count are
        /// left untouched.
        /// </summary>
        private void ConnectCableLatentWires(OccCableForked placedCable, List<Connection> connections, FlexDesigner designer)
        {
            int index = 0;
            // The children are copied to a list before any activation command runs, so the loop
            // walks a fixed snapshot.
            foreach (var latentWire in placedCable.ChildrenFlat().OfType<OccLatentWire>().ToList())
            {
                if (connections.Count == index)
                {
                    break;
                }

                // The index advances even when a connection is skipped, so a half-empty connection
                // still uses up its latent wire position.
                var connection = connections[index++];
                if (connection.Pin1 != null && connection.Pin2 != null)
                {
                    // Connection pins are API objects, so they are resolved to designer pins
                    // through GetOccurrenceById before the activation command is built.
                    var pin1 = GetOccurrenceById(connection.Pin1) as IOccPin;
                    var pin2 = GetOccurrenceById(connection.Pin2) as IOccPin;

                    var cmdLatentWire = new CmdD3DLatentWireActivateDynamic(designer, latentWire, pin1, pin2, true);
                    RunCommand(cmdLatentWire);
                }
            }
        }

        /// <summary>
        /// Builds the ordered snapped positions for the forked cable command: the first insulator
        /// end, each middle point, then the second insulator end. The result of Convert is not
        /// kept, so the reads that follow rely on it changing the property itself, which leaves the
        /// caller's positions in meters.
        /// </summary>
        private List<SnappedPositionData> CreateCableSnappedPositionData(
            FlexDesigner designer, 
            PlacePosition insulatorEnd1,
            IEnumerable<TransformProperty<LengthProperty>> middlePoints, 
            PlacePosition insulatorEnd2)
        {
            var snp = new List<SnappedPositionData>();

            // The null-conditional skips the conversion for an end that has no position, such as
            // one given only by a grouped pin occurrence.
            insulatorEnd1.Position?.Convert(Unit.Meter);
            snp.Add(insulatorEnd1.GetSnappedPositionData(designer));

            foreach (var middlePoint in middlePoints)
            {
                middlePoint.Convert(Unit.Meter);
                snp.Add(new SnappedPositionData(
                    new Point3((float)middlePoint.X.Value, (float)middlePoint.Y.Value, (float)middlePoint.Z.Value)));
            }

            insulatorEnd2.Position?.Convert(Unit.Meter);
            snp.Add(insulatorEnd2.GetSnappedPositionData(designer));

            return snp;
        }

        /// <summary>
        /// Position takes priority over Occurrence, and an entry with neither is skipped, so the
        /// result can be shorter than the input. An occurrence is passed as its designer data cast
        /// to OccInLineSuperPin, which is null for any other type.
        /// </summary>
        private List<ControlPointPositionInfo> CreateRibbonCableControlPointsPositions(
            IEnumerable<PlacePosition> controlPoints)
        {
            var positions = new List<ControlPointPositionInfo>();
            foreach (var controlPoint in controlPoints)
            {
                if (controlPoint.Position != null)
                {
                    // position refers to the same object as controlPoint.Position, so the meter
                    // conversion on the next line is visible through it.
                    TransformProperty<LengthProperty> position = controlPoint.Position;
                    controlPoint.Position.Convert(Unit.Meter);
                    positions.Add(new ControlPointPositionInfo(
                        new Point3((float)position.X.Value, (float)position.Y.Value, (float)position.Z.Value)));
                }
                else if (controlPoint.Occurrence != null)
                {
                    positions.Add(new ControlPointPositionInfo(
                        controlPoint.Occurrence.HpdAccessBegin(ApiDataReaderRequest.Full) as OccInLineSuperPin));
                }
            }

            return positions;
        }

        /// <summary>
        /// Maps each API connection to a pair of designer pins in the same order. A missing pin is
        /// kept as null instead of dropping the connection, so the output is as long as the input.
        /// </summary>
        private List<Pair<IOccPin, IOccPin>> CreateHarnessConnections(List<Connection> apiConnections)
        {
            var connections = new List<Pair<IOccPin, IOccPin>>();

            foreach (var apiConnection in apiConnections)
            {
                IOccPin pin1 = apiConnection.Pin1 == null ? null : GetOccurrenceById(apiConnection.Pin1) as IOccPin;
                IOccPin pin2 = apiConnection.Pin2 == null ? null : GetOccurrenceById(apiConnection.Pin2) as IOccPin;

                connections.Add(new Pair<IOccPin, IOccPin>
                {
                    First = pin1,
                    Second = pin2
                });
            }

            return connections;
        }

        [EHNotNull]
        public IOccWireHarness AddNewWireHarness([EHCanBeNull] [EHEmptyEnumerableAllowed]
            IEnumerable<IWireHarnessAddable> occurrences = null)
        {
            try
            {
                var designer = PrepareDesigner();

                // The harness is created empty, with null content, and filled afterwards through
                // its API wrapper.
                var cmdPlaceHarness = new CmdD3DPlaceHarness(designer, null);
                RunCommand(cmdPlaceHarness);

                HpdAccessEnd(designer);

                var harness = (OccFactory.GetApiOccurrence(cmdPlaceHarness.CreatedOccurrence) as IOccWireHarness);

                // Add runs after HpdAccessEnd, on the API object. A null occurrences argument
                // becomes an empty array, so an empty harness is returned.
                harness.Add(occurrences?.ToArray() ?? Array.Empty<IWireHarnessAddable>());

                return harness;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Reorders the arguments for PlaceLibraryControlPoint and casts the result with as to
        /// ICableTieBase. The parent may be any ICableTieHost, while PlaceLabel needs an
        /// IControlPath.
        /// </summary>
        public ICableTieBase PlaceCableTie(LibCableTie part, ICableTieHost parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, TransformProperty<LengthProperty> position, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            return PlaceLibraryControlPoint(parentOcc, firstPoint, secondPoint, position, part, linkType) as ICableTieBase;
        }

        /// <summary>
        /// Uses the same delegation as PlaceCableTie, with a label part, an IControlPath parent and
        /// a default link type of Mandatory.
        /// </summary>
        public ILabelBase PlaceLabel(LibLabel part, IControlPath parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, TransformProperty<LengthProperty> position, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            return PlaceLibraryControlPoint(parentOcc, firstPoint, secondPoint, position, part, linkType) as ILabelBase;
        }

        public IControlPoint PlaceControlPoint(IControlPath parentOcc, IControlPoint firstPoint, IControlPoint secondPoint, TransformProperty<LengthProperty> position)
        {
            try
            {
                var designer = PrepareDesigner();

                // Uses the same command builder as the library placements, but with
                // ApiLinkType.None and no library part argument.
                var cmdPlaceCP = GetPlaceControlPointDynamicCommand(designer, parentOcc, firstPoint, secondPoint, position, ApiLinkType.None);
                RunCommand(cmdPlaceCP);
                // A command that ends with any other status is turned into a placement failure, so
                // HpdAccessEnd is reached only on success.
                if (cmdPlaceCP.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new PartPlacementFailedException("Placement of control point failed.");
                }

                HpdAccessEnd(designer);
                // The factory is looked up for this document, and the created occurrence is taken
                // from CreatedOccurrenceSorted. A missing factory, or a wrapper that is not a
                // control point, yields null instead of an exception.
                return BaseOccsFactory.GetOccFactory(this)?.GetApiOccurrence(cmdPlaceCP.CreatedOccurrenceSorted.Occurrence) as IControlPoint;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }
    }
}
