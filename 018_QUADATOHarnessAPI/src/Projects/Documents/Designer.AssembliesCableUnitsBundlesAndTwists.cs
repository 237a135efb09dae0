using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Commands.Designer.CableUnit;
using QUADATO.Harness.Common.Extensions;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;
using IOccBundle = QUADATO.Harness.API.Occurrences.Interfaces.IOccBundle;
using IOccTwist = QUADATO.Harness.API.Occurrences.Interfaces.IOccTwist;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// It is used for access to the assigned Designer document.
    /// Designer is the only document where occurrences can be created.
    /// </summary>
    public abstract partial class Designer : GraphicDocument
    {
        /// <summary>
        /// Adds the specified assembly part to designer at the specified location and orientation.
        /// </summary>
        /// <param name="part">The selected assembly part.</param>
        /// <param name="transform">Position and orientation of the assembly.</param>
        /// <param name="rotation">The rotation of the assembly.</param>
        /// <param name="linkType">The linking type of the assembly in cabling context.</param>
        /// <returns>
        /// The selected assembly (cable, wire(1) or harness) to the designer document.
        /// </returns>
        /// <exception cref="OperationFailedException">Placing command failed.</exception>
        public IOccAssemblyBase PlaceAssembly(BaseLibAssembly part, TransformProperty<LengthProperty> transform, TransformProperty<AngleProperty> rotation, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                var occurrence = PlaceLibraryPart(part, transform, rotation, linkType);
                // A part that places as something other than an assembly still stays in the
                // document; only the return value is refused.
                if (occurrence is IOccAssemblyBase assembly)
                    return assembly;

                throw new OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
            }
            catch (Exception e)
            {
                // Every failure, including the one thrown just above, goes through the same
                // conversion so callers see the API's own exception types.
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Adds the specified library part to the designer.
        /// </summary>
        /// <param name="part">The selected library part.</param>
        /// <param name="transform">Position and orientation of the library part.</param>
        /// <param name="rotation">The rotation of the library part.</param>
        /// <param name="linkType">The linking type of the library part in cabling context.</param>
        /// <returns>
        /// The selected library part to the designer document.
        /// </returns>
        /// <exception cref="PartPlacementFailedException">Placement of part failed.</exception>
        /// <exception cref="IncorrectPartTypeException">Incorrect library part type.</exception>
        internal BaseOccurrence PlaceLibraryPart(BaseLibraryPart part, TransformProperty<LengthProperty> transform, TransformProperty<AngleProperty> rotation, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { part, transform, rotation });

                var fd = PrepareDesigner();
                var cmd = GetPlaceCommand(part, fd);

                if (cmd == null)
                {
                    throw new IncorrectPartTypeException($"Selected part ({part.PartNumber}) cannot be placed by this method. Please see the specialized placing methods like {nameof(PlaceWire)}, etc.");
                }

                // The GUID and version are copied into a new GUIDVer for the command rather than
                // passing the part's own instance.
                cmd.PartGuidVer = new GUIDVer(part.GuidVer.GUID, part.GuidVer.Version);

                // Only this command type takes a link type from here; position-placed commands
                // also receive it through SetPosRot below.
                if (cmd is CmdD3DCreateLibPlaceOccRecordable d3DCreateLibPlaceOccRecordable)
                {
                    d3DCreateLibPlaceOccRecordable.LinkType = (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType;
                }

                if (cmd is IPositionPlace positionPlace)
                {
                    // Only the first three holders of each property are read, as X, Y, Z. They are
                    // narrowed from the numeric value to float, so very large or very precise
                    // values lose precision.
                    ValueHolderList valueHolders = transform.GetValueHolderList();
                    ValueHolderList valueHolderList = rotation.GetValueHolderList();
                    var vector = new Vector3((float)valueHolders[0].NumVal, (float)valueHolders[1].NumVal, (float)valueHolders[2].NumVal);
                    var vector2 = new Vector3((float)valueHolderList[0].NumVal, (float)valueHolderList[1].NumVal, (float)valueHolderList[2].NumVal);
                    positionPlace.SetPosRot(vector, vector2, linkType.ToLinkType(), false);
                }

                RunCommand(cmd);

                // RunCommand may finish without executing, for example when it is cancelled, so
                // the status is checked before the designer access is ended and the result read.
                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new PartPlacementFailedException("Placement of part failed.");
                }

                // Reached only on success. If the command fails, the exception path skips this
                // call.
                HpdAccessEnd(fd);

                return GetCmdResult(cmd);
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        internal ILibraryPlaceCommand GetPlaceCommand(BaseLibraryPart part, FlexDesigner designer)
        {
            // Order matters, because the first matching case wins. A part type that derives from
            // several listed base types is placed by the first matching command. Any type not
            // listed gives null, which the caller turns into IncorrectPartTypeException.
            switch (part)
            {
                case BaseLibConnectableObject _:
                    return new CmdD3DPlaceConnectorR(designer, new BookmarkList());
                case LibWireTerminal _:
                    return new CmdD3DPlaceWireTerminalGraphR(designer, new BookmarkList());
                case LibCapacitor _:
                    return new CmdD3DPlaceCapacitor(designer, new BookmarkList(), new GUIDVer(part.GuidVer.GUID, part.GuidVer.Version));
                case LibFuse _:
                    return new CmdD3DPlaceFuse(designer, new BookmarkList(), new GUIDVer(part.GuidVer.GUID, part.GuidVer.Version));
                case LibLight _:
                    return new CmdD3DPlaceLight(designer, new BookmarkList(), new GUIDVer(part.GuidVer.GUID, part.GuidVer.Version));
                case LibResistor _:
                    return new CmdD3DPlaceResistor(designer, new BookmarkList(), new GUIDVer(part.GuidVer.GUID, part.GuidVer.Version));
                case LibSplice _:
                    return new CmdD3DPlaceSplice(designer, new BookmarkList(), new GUIDVer(part.GuidVer.GUID, part.GuidVer.Version));
                case BaseLibMechanicalPart _:
                    return new CmdD3DPlacePartR(designer, new BookmarkList());
                case LibClip _:
                case LibGrommet _:
                case LibLeadingPart _:
                    return new CmdD3DPlaceLeadingPartR(designer, new BookmarkList());
                case LibAssembly _:
                case LibDevice _:
                    return new CmdD3DPlaceAssemblyR(designer, new BookmarkList());
                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds a cable unit to the <see cref="Designer"/> document.
        /// </summary>
        /// <param name="occurrences">All occurrences, cable or wire(2), that will be placed in the cable unit.</param>
        /// <param name="includeRelated">If it is true then the connected wires and/or cables recursively attached to the new cable unit.</param>
        /// <returns>The created occurrence.</returns>
        public IOccCableUnit AddNewCableUnit(IEnumerable<ICableUnitAddable> occurrences = null, bool includeRelated = true)
        {
            try
            {
                // A null argument is treated as an empty set, which creates an empty cable unit.
                var occurrencesToPlace = occurrences?.ToArray() ?? new ICableUnitAddable[] { };

                // Checked before anything is created, so a rejected call leaves no empty cable
                // unit behind.
                if (occurrencesToPlace.Any(o => o.CableUnit != null))
                {
                    throw new AlreadyDefinedCableUnitException(
                        (occurrencesToPlace.FirstOrDefault(o => o.CableUnit != null) as BaseOccurrence).Name);
                }

                var fd = PrepareDesigner();
                var cmd = new CmdD3DCableUnitCreateR(fd);
                RunCommand(cmd);
                HpdAccessEnd(fd);

                var result = OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccCableUnit;

                // The unit is created and committed before members are added. A failure part-way
                // leaves the unit with only the occurrences added so far.
                foreach (var occurrence in occurrencesToPlace)
                {
                    occurrence.AddToCableUnit(result, includeRelated);
                }

                return result;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Places the bundle on the <see cref="Designer"/>.
        /// </summary>
        /// <param name="positions">Start and end layer(s) and positions of the cable or the bundle.</param>
        /// <param name="outsideDiameter">The outside diameter of the new bundle.</param>
        /// <param name="bendingRadius">The bending radius of the new bundle.</param>
        /// <returns><see cref="IOccBundle"/> the result of the place command.</returns>
        public IOccBundle PlaceBundle(List<PlacePosition> positions, LengthProperty outsideDiameter = null,
            LengthProperty bendingRadius = null)
        {
            return GetPlacedOrganizer<IOccBundle>(positions, outsideDiameter, bendingRadius);
        }

        /// <summary>
        /// Places the twist on the <see cref="Designer"/>.
        /// </summary>
        /// <param name="positions">Start and end layer(s) and positions of the cable or the twist.</param>
        /// <param name="outsideDiameter">The outside diameter of the new twist.</param>
        /// <param name="bendingRadius">The bending radius of the new twist.</param>
        /// <returns><see cref="IOccTwist"/> the result of the place command.</returns>
        public IOccTwist PlaceTwist(List<PlacePosition> positions, LengthProperty outsideDiameter = null, LengthProperty bendingRadius = null)
        {
            return GetPlacedOrganizer<IOccTwist>(positions, outsideDiameter, bendingRadius);
        }

        private T GetPlacedOrganizer<T>(List<PlacePosition> positions, LengthProperty outsideDiameter = null, LengthProperty bendingRadius = null) where T : class, IOrganizer
        {
            try
            {
                CheckInputDataForPlaceBundle(positions);

                var fd = PrepareDesigner();
                var snappedPositions = ToSnappedPositionData(positions, fd);
                var cmd = GetOrganizerPlaceCommand(typeof(T), fd, CmdRunEnv.Designer, snappedPositions);
                RunCommand(cmd);
                HpdAccessEnd(fd);

                // The casts here follow the requested type T, which GetOrganizerPlaceCommand
                // limits to twist or bundle.
                var result = OccFactory.GetApiOccurrence(cmd.CreatedOccurrenceSorted.Occurrence) as T;

                // Diameter and radius are set after placement, as separate changes on the new
                // occurrence. Null keeps whatever the command gave.
                if (outsideDiameter != null)
                {
                    result.OutsideDiameter = outsideDiameter;
                }

                if (bendingRadius != null)
                {
                    result.BendingRadius = bendingRadius;
                }

                return result;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        private CmdD3DPlaceBundleDynamic GetOrganizerPlaceCommand(Type type, FlexDesigner designer, CmdRunEnv env, List<SnappedPositionData> snappedPositions)
        {
            // Twist is tested first. CmdD3DPlaceTwistDynamic is returned through the bundle
            // command type, so it must be a subtype of it.
            if (type == typeof(IOccTwist))
            {
                return new CmdD3DPlaceTwistDynamic(designer, env, snappedPositions);
            }

            if (type == typeof(IOccBundle))
            {
                return new CmdD3DPlaceBundleDynamic(designer, env, snappedPositions);
            }

            // Any other T fails before a command is run, so nothing is placed.
            throw new PartPlacementFailedException("Placement of organizer failed.");
        }

        private void CheckInputDataForPlaceBundle(List<PlacePosition> positions)
        {
            Validations.ValidateNonNullArgument(() => positions);

            // Two is the least for a start and an end. Null is rejected just before, so Count
            // cannot throw here.
            if (positions.Count() < 2)
            {
                throw new ArgumentException("List must contain at least 2 items.");
            }

            var cableOccurrences = positions.Select(p => p.Occurrence).WhereNotNull().ToList();

            // Positions without an occurrence are allowed; each one that has an occurrence must be
            // connectable with a bundle.
            if (cableOccurrences.Any(o => !(o is IOccConnectableWithBundle)))
            {
                throw new ArgumentException("Trying connect bundle with not supported type.");
            }

            // Only the first control-path parent is checked. A continuous control point whose
            // first control path is not a bundle or twist fails, even if a later parent is one.
            if (cableOccurrences.OfType<IOccContinuousControlPoint>().Any(o => !(o.Parents.OfType<IControlPath>().FirstOrDefault() is IOrganizer)))
            {
                throw new ArgumentException("Only continuous control points on IOrganizer (bundle or twist) are allowed.");
            }

            if (cableOccurrences.OfType<IOccEndControlPoint>().Any(o => !(o.Parents.OfType<IControlPath>().FirstOrDefault() is IOrganizer)))
            {
                throw new ArgumentException("Only end control points on IOrganizer (bundle or twist) are allowed.");
            }

            // Compares the count against the distinct-by-ID count, so two entries that refer to
            // the same occurrence are rejected even if they are different wrapper objects.
            if (cableOccurrences.Count != cableOccurrences.Distinct(o => o.ID).Count())
            {
                throw new ArgumentException("Each occurrence can only be connected once.");
            }

            var transformPositions = positions.Select(p => p.Position).WhereNotNull().ToList();

            // Quadratic in the number of positions: for each position, every other one is compared
            // with Equals. Any value that occurs twice fails, e.g. positions A, B, A makes A count
            // 2. Null positions were filtered out above, so they never take part.
            if (transformPositions.Any(tp => transformPositions.Count(t => t.Equals(tp)) > 1))
            {
                throw new ArgumentException("Each position in the space can only be used once.");
            }

            // Each occurrence contributes every leading path among its parents. If two points
            // share one leading path, its ID appears twice and the distinct count drops below the
            // list count.
            var leadingPaths = cableOccurrences.SelectMany(o => o.Parents.OfType<IOccLeadingPath>()).ToList();

            if (leadingPaths.Count != leadingPaths.Distinct(p => p.ID).Count())
            {
                throw new ArgumentException("Cannot connect with bundle two points from the same leading path.");
            }

            // The ends may not be clip points, while the middle may only be clip points. A bundle
            // can therefore attach to other objects only at its two ends.
            if (positions.First().Occurrence is IOccClipPoint)
            {
                throw new ArgumentException("First occurrence must not be clip point.");
            }

            if (positions.Last().Occurrence is IOccClipPoint)
            {
                throw new ArgumentException("Last occurrence must not be clip point.");
            }

            // Copies the list so the caller's list is not changed. Removing the last item before
            // the first keeps both indexes valid. With exactly 2 positions the copy ends up empty
            // and the middle check passes.
            var p2 = new List<PlacePosition>(positions);
            p2.RemoveAt(p2.Count - 1);
            p2.RemoveAt(0);

            // Middle entries with no occurrence (position only) are skipped; only a non-null
            // occurrence that is not a clip point fails.
            if (p2.Select(t => t.Occurrence).WhereNotNull().Any(o => !(o is IOccClipPoint)))
            {
                throw new ArgumentException("Middle occurrence only can be clip point.");
            }
        }

        /// <summary>
        /// Determines whether this ID refers to an existing object.
        /// </summary>
        /// <value>
        /// <c>true</c> if this object exists; <c>false</c> otherwise.
        /// </value>
        public override bool IsValid
        {
            get
            {
                try
                {
                    // Any lookup or read failure other than ObjectInvalidException, such as an
                    // uninitialised API, propagates from the getter and is not reported as false.
                    return HpdAccessBegin(ApiDataReaderRequest.Common) != null;
                }
                catch (ObjectInvalidException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets the HPD object for read access.
        /// </summary>
        /// <param name="dataRequest">The data request.</param>
        /// <returns>The valid HPD object for reading.</returns>
        /// <exception cref="HpdApiNotInitializedException">API has not been initialized.</exception>
        /// <exception cref="ObjectInvalidException">Destroyed object.</exception>
        internal FlexDesigner HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var hpdObject = SelfControler<FlexBaseOrganizer>.FindInstance(_ID) as FlexDesigner;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException($"Object with this ID ({_ID}) does not exist.");
            }

            // Data is read again only when the loaded level is below the request. Before reading,
            // data above Common is disposed, so a higher level replaces the old one rather than
            // stacking on it. A request at or below the current level returns the object as it is.
            if (hpdObject.ReaderStatus < (DataReaderStatus)dataRequest)
            {
                if (hpdObject.ReaderStatus > (DataReaderStatus)ApiDataReaderRequest.Common)
                {
                    hpdObject.DisposeData();
                }

                hpdObject.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
            }

            return hpdObject;
        }
    }
}
