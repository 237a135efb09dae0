using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using IOccBundle = QUADATO.Harness.API.Occurrences.Interfaces.IOccBundle;
using IOccCapacitor = QUADATO.Harness.ProjectCore.IOccCapacitor;
using IOccFuse = QUADATO.Harness.ProjectCore.IOccFuse;
using IOccLight = QUADATO.Harness.ProjectCore.IOccLight;
using IOccPin = QUADATO.Harness.ProjectCore.IOccPin;
using IOccResistor = QUADATO.Harness.ProjectCore.IOccResistor;
using IOccSplice = QUADATO.Harness.ProjectCore.IOccSplice;
using IOccSurfaceProtection = QUADATO.Harness.ProjectCore.IOccSurfaceProtection;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Provides methods for graphical editing of objects in Designer
    /// </summary>
    public abstract partial class Designer : GraphicDocument
    {
        /// <summary>
        /// Creates wire placing command arguments.
        /// </summary>
        /// <param name="pin1">pin on one side of the wire</param>
        /// <param name="pin2">pin on another side of the wire</param>
        /// <param name="controlPointsPositions">positions of the control points</param>
        /// <returns>Data required for placing the wire</returns>
        /// <exception cref="ConnectionException">When pin is flat or the connection have both sides to the same pin</exception>
        private DataPlaceWire PrepareDataPlaceWire(IPinBase pin1, IPinBase pin2,
            List<TransformProperty<LengthProperty>> controlPointsPositions)
        {
            // Null arguments are rejected before the ribbon and identity checks dereference the
            // pins.
            Validations.ValidateNonNullArguments(() => new object[] { pin1, pin2, controlPointsPositions });

            // ribbon wires have to end on ends of the ribbon cable
            if (pin1.IsFlat || pin2.IsFlat)
            {
                // This applies if either pin is flat. Ribbon wires end only on the ends of the
                // ribbon cable.
                throw new ConnectionException("Cannot connect wire to ribbon connector.");
            }

            // prepare connecting pins
            var oc1 = pin1 as Base3DOccurrence;   // link pin id
            var oc2 = pin2 as Base3DOccurrence;   // link pin id
            // If neither pin is a Base3DOccurrence, both IDs are null and compare equal, so this
            // check also throws for that input.
            if (oc1?.ID == oc2?.ID)
            {
                throw new ConnectionException("Cannot connect both sides of the wire to the same pin.");
            }

            // examine if final pin is the same (split wires can be chosen first, but main-end pins should be used for the connection)
            var finalOc1 = pin1 is IOccVirtualPin ? oc1?.Parents.OfType<IPinBase>().First() : pin1;
            var finalOc2 = pin2 is IOccVirtualPin ? oc2?.Parents.OfType<IPinBase>().First() : pin2;
            // This compares the real pins, so two different virtual pins under the same parent pin
            // are rejected here even though they passed the identity check above.
            if (finalOc1?.ID == finalOc2?.ID)
            {
                throw new ConnectionException("Cannot connect single one real pin with wire.");
            }

            // Rejects repeated middle points by value equality, so [A, B, A] throws while [A, B,
            // null] passes because nulls are skipped. Each element is counted against the whole
            // list, so the check grows with the square of the list length.
            if (controlPointsPositions.WhereNotNull().Any(cpp => controlPointsPositions.Count(p => p != null && p.Equals(cpp)) > 1))
            {
                throw new Exceptions.ArgumentException("Each position of a middle point can only be used once.");
            }


            // get connecting occurrences
            var occ1 = GetOccurrenceById(oc1) as IOccPin;  // start of the wire
            var occ2 = GetOccurrenceById(oc2) as IOccPin;  // end of the wire

            // The ?? binds before the cast, so a virtual pin uses its SuperPin when it has one and
            // otherwise falls back to its MetaPin. Any non-virtual pin must be an
            // OccOrientedControlPoint, or the explicit cast throws InvalidCastException.
            var cp1 = occ1 is OccVirtualPin ? occ1.SuperPin ?? occ1.MetaPin as OccOrientedControlPoint : (OccOrientedControlPoint)occ1;
            var cp2 = occ2 is OccVirtualPin ? occ2.SuperPin ?? occ2.MetaPin as OccOrientedControlPoint : (OccOrientedControlPoint)occ2;
            var middlePointsPositions = new List<Point3>();
            foreach (var cpp in controlPointsPositions.WhereNotNull())
            {
                // The position is converted to meters before its values are read, so the middle
                // points are always in meters whatever unit the caller used. Narrowing to float
                // keeps about 7 significant digits.
                cpp.Convert(Unit.Meter);
                middlePointsPositions.Add(new Point3((float)cpp.X.Value, (float)cpp.Y.Value, (float)cpp.Z.Value));
            }

            // MiddleCPsPositions keeps the caller's order with null entries removed, and is empty
            // when no positions are given.
            return new DataPlaceWire()
            {
                StartPin = occ1,
                EndPin = occ2,
                StartCp = cp1,
                EndCp = cp2,
                MiddleCPsPositions = middlePointsPositions
            };
        }

        /// <summary>
        /// Places surfaceProtection using the part data. Uses set protection bundle and set positions if they are included.
        /// If the part doesn't have specified BundlePart<see cref="LibSurfaceProtection.BundlePart"/> connection to protection bundle is always mandatory.
        /// Use @linktype argument when placing WMTE or when Protection bundle is set.
        /// </summary>
        /// <param name="part">Places the part. If <see cref="LibraryPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="positions">List of positions to place the part</param>
        /// <param name="outsideDiameter">Part diameter. If null will use the part diameter. Must be within the specified range</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing surface protection command</returns>
        /// <exception cref="PartExceptions.DoesNotSupportConnectibilityException">Thrown when trying to set not supported connectibility.</exception>
        public IOccSurfaceProtection PlaceSurfaceProtection(LibSurfaceProtection part,
            IEnumerable<PlacePosition> positions,
            LengthProperty outsideDiameter = null,
            ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { part, positions });

                // The positions are materialized once, so a lazy sequence is not enumerated
                // separately by the check and by the command.
                List<PlacePosition> posList = positions.ToList();
                CheckInputDataForPlaceBundle(posList);

                // A null bundle selects the positions-based command. The positions are snapped to
                // the designer only when that command is built.
                var placeCmd = PlaceSurfaceProtectionInternal(part, null, posList, linkType);
                // Set the diameter
                if (outsideDiameter != null)
                {
                    // The diameter is applied only when the created path is an OccBundle. For any
                    // other path type, or a null path, the value is silently ignored.
                    SetOutsideDiameter(placeCmd.CreatedIPath as OccControlPath, outsideDiameter);
                }

                // The result is null if the command's output is not a surface protection
                // occurrence.
                return GetCmdResult(placeCmd) as IOccSurfaceProtection;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places surfaceProtection using the part data. Uses set protection bundle.
        /// </summary>
        /// <param name="part">Places the part. If <see cref="LibraryPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="bundle">Protection bundle where to place new part. Must not be null</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing surface protection command</returns>
        /// <exception cref="PartExceptions.DoesNotSupportConnectibilityException">Thrown when trying to set not supported connectibility.</exception>
        public IOccSurfaceProtection PlaceSurfaceProtection(LibSurfaceProtection part, IOccBundle bundle, ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            // This overload performs no position check. Exceptions are resolved inside the
            // internal placement call.
            Validations.ValidateNonNullArguments(() => new object[] { part, bundle });

            return GetCmdResult(PlaceSurfaceProtectionInternal(part, bundle, null, linkType)) as IOccSurfaceProtection;
        }

        /// <summary>
        /// Gets command based on part class with different locations to place it tp.
        /// </summary>
        /// <param name="part">Part class to place.</param>
        /// <param name="designer">Designer to place the part in.</param>
        /// <param name="guidVer">Id of the part.</param>
        /// <param name="bundle">Bundle to place the part in. If null part will be placed on positions.</param>
        /// <param name="positions">List of positions to place the part to. Ignored if bundle is not null.</param>
        /// <param name="linkType">Connectibility of the part after creation.</param>
        private CmdD3DPlaceSFPBaseDynamic GetPlaceSurfaceProtectionCommand(LibSurfaceProtection part,
            FlexDesigner designer,
            GUIDVer guidVer,
            IBundle bundle,
            IEnumerable<PlacePosition> positions,
            ApiLinkType linkType)
        {
            // The bundle takes precedence, so positions are ignored whenever a bundle is given.
            if (bundle != null)
            {
                return GetPlaceSurfaceProtectionCommand(part, designer, guidVer, bundle, linkType);
            }
            return GetPlaceSurfaceProtectionCommand(part, designer, guidVer, positions, linkType);
        }

        /// <summary>
        /// Internal implementation of surface protection placing command
        /// </summary>
        /// <param name="part"></param>
        /// <param name="bundle"></param>
        /// <param name="positions"></param>
        private CmdD3DPlaceSFPBaseDynamic PlaceSurfaceProtectionInternal(LibSurfaceProtection part, IOccBundle bundle, IEnumerable<PlacePosition> positions, ApiLinkType linkType)
        {
            try
            {
                // prepare data
                var designer = PrepareDesigner();
                // The command gets its own GUIDVer built from the part's GUID and version.
                var guidVer = new GUIDVer(part.GuidVer.GUID, part.GuidVer.Version);

                // create command
                CmdD3DPlaceSFPBaseDynamic cmd = GetPlaceSurfaceProtectionCommand(part, designer, guidVer, bundle, positions, linkType);

                // run command
                RunCommand(cmd);

                // A command that ends in any status other than Completed is reported as a failed
                // placement, and the HpdAccessEnd call below is then not reached.
                if (cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new PartPlacementFailedException("Placement of surface protection failed.");
                }

                HpdAccessEnd(designer);

                return cmd;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the outside diameter to the control path.
        /// </summary>
        private void SetOutsideDiameter(OccControlPath occ, LengthProperty pathDiameter)
        {
            if (occ is OccBundle occBundle)
            {
                // The diameter is stored as the editable value holder of the property, not as a
                // plain number.
                occBundle.OutsideDiameter_Editable = pathDiameter.GetValueHolder();
            }
        }

        /// <summary>
        /// Gets command based on part class.
        /// </summary>
        /// <param name="part">Part class to place.</param>
        /// <param name="designer">Designer to place the part in.</param>
        /// <param name="guidVer">Id of the part.</param>
        /// <param name="apiBundle">Bundle to place the part in. Must not be null.</param>
        /// <param name="linkType">Connectibility of the part after creation.</param>
        private CmdD3DPlaceSFPBaseDynamic GetPlaceSurfaceProtectionCommand(LibSurfaceProtection part,
            FlexDesigner designer,
            GUIDVer guidVer,
            IBundle apiBundle,
            ApiLinkType linkType)
        {
            // apiBundle must derive from BaseOccurrence and expose full read data as an OccBundle.
            // Otherwise the member access or the command receives null.
            OccBundle bundle = (apiBundle as BaseOccurrence)
                .HpdAccessBegin(ApiDataReaderRequest.Full) as OccBundle;

            // Known protection subclasses get their dedicated commands. Any other
            // LibSurfaceProtection falls back to the generic surface protection command.
            switch (part)
            {
                case LibBraidedSleeve _:
                    return new CmdD3DPlaceBraidedSleeveDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, bundle, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                case LibFlexibleTubing _:
                    return new CmdD3DPlaceFlexTubingDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, bundle, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                case LibLoom _:
                    return new CmdD3DPlaceLoomDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, bundle, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                case LibShrinkTubing _:
                    return new CmdD3DPlaceShrinkTubingDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, bundle, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                case LibWrapTape _:
                    return new CmdD3DPlaceWrapTapeDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, bundle, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                default:
                    return new CmdD3DPlaceSurfaceProtectionDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, bundle, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
            }
        }

        /// <summary>
        /// Gets command based on part class.
        /// </summary>
        /// <param name="part">Part class to place.</param>
        /// <param name="designer">Designer to place the part in.</param>
        /// <param name="guidVer">Id of the part.</param>
        /// <param name="positions">List of positions to place the part to.</param>
        /// <param name="linkType">Connectibility of the part after creation.</param>
        private CmdD3DPlaceSFPBaseDynamic GetPlaceSurfaceProtectionCommand(LibSurfaceProtection part,
            FlexDesigner designer,
            GUIDVer guidVer,
            IEnumerable<PlacePosition> positions,
            ApiLinkType linkType)
        {

            var data = ToSnappedPositionData(positions, designer);

            // The type dispatch mirrors the bundle overload, so both placement modes create the
            // same command family for a given part type.
            switch (part)
            {
                case LibBraidedSleeve _:
                    return new CmdD3DPlaceBraidedSleeveDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, data, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                case LibFlexibleTubing _:
                    return new CmdD3DPlaceFlexTubingDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, data, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                case LibLoom _:
                    return new CmdD3DPlaceLoomDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, data, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                case LibShrinkTubing _:
                    return new CmdD3DPlaceShrinkTubingDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, data, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                case LibWrapTape _:
                    return new CmdD3DPlaceWrapTapeDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, data, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
                default:
                    return new CmdD3DPlaceSurfaceProtectionDynamic(designer, null, guidVer, CmdRunEnv.New | CmdRunEnv.Silent, data, (QUADATO.Harness.Core.LibEntities.Enums.LinkType)linkType);
            }
        }

        /// <summary>
        /// Converts enumerable of <see cref="PlacePosition"/> to list of <see cref="SnappedPositionData"/>.
        /// </summary>
        /// <param name="positions">List to convert.</param>
        /// <param name="designer">Designer to get the hybrid data from.</param>
        /// <returns>List of <see cref="SnappedPositionData"/></returns>
        private List<SnappedPositionData> ToSnappedPositionData(IEnumerable<PlacePosition> positions, FlexDesigner designer)
        {
            List<SnappedPositionData> list = new List<SnappedPositionData>();
            // A null sequence yields an empty list, which is what the bundle path passes through
            // the shared helper.
            if (positions == null)
            {
                return list;
            }

            foreach (var position in positions)
            {
                list.Add(position.GetSnappedPositionData(designer));
            }
            return list;
        }

        /// <summary>
        /// A new rotation is built on every access, so a caller that changes the returned value
        /// does not affect later placements.
        /// </summary>
        private TransformProperty<AngleProperty> ZeroRotation => new TransformProperty<AngleProperty>(ZeroAngle, ZeroAngle, ZeroAngle);

        /// <summary>
        /// Places a connectable object using the part data.
        /// Use @linktype argument when placing WMTE.
        /// </summary>
        /// <param name="part">Places the part. If <see cref="LibraryPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="transform">Position where to place the part</param>
        /// <param name="rotation">Rotation of a part</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing connectable object command</returns>
        /// <exception cref="OperationFailedException">If the part not placed</exception>
        public IConnectableObjectBase PlaceConnectableObject(BaseLibConnectableObject part,
            TransformProperty<LengthProperty> transform,
            TransformProperty<AngleProperty> rotation,
            ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                // The result is null when placement yields an occurrence of another kind. That
                // case is turned into OperationFailedException, which then passes through the
                // resolver below.
                var resultParent = PlaceLibraryPart(part, transform, rotation, linkType) as IConnectableObjectBase;

                if (resultParent == null)
                {
                    throw new Exceptions.OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }
                return resultParent;
            }
            catch (Exception ex)
            {
                // Every failure, including the one thrown above, is converted by the resolver, so
                // callers see only the resolved exception types.
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places a wire terminal using the part data.
        /// Use @linktype argument when placing WMTE.
        /// </summary>
        /// <param name="part">Places the part. If <see cref="LibraryPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="transform">Position where to place the part</param>
        /// <param name="rotation">Rotation of a part</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing wire terminal graphical command</returns>
        /// <exception cref="OperationFailedException">If the part not placed</exception>
        public IOccWireTerminalGraphical PlaceWireTerminal(LibWireTerminal part,
            TransformProperty<LengthProperty> transform,
            TransformProperty<AngleProperty> rotation,
            ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                // The placed occurrence must be a graphical wire terminal, or the call is reported
                // as a failure.
                var resultParent = PlaceLibraryPart(part, transform, rotation, linkType) as IOccWireTerminalGraphical;

                if (resultParent == null)
                {
                    throw new Exceptions.OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }
                return resultParent;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places a capacitor using the part data.
        /// </summary>
        /// <param name="part">Places the part. If <see cref="LibraryPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="transform">Position where to place the part</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing capacitor command</returns>
        /// <exception cref="OperationFailedException">If the part not placed</exception>
        public IOccCapacitor PlaceCapacitor(LibCapacitor part,
            TransformProperty<LengthProperty> transform,
            ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                // Capacitors, and likewise fuses, lights, resistors and splices below, are always
                // placed without rotation.
                var resultParent = PlaceLibraryPart(part, transform, ZeroRotation, linkType) as IOccCapacitor;

                if (resultParent == null)
                {
                    throw new Exceptions.OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }
                return resultParent;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places a fuse using the part data.
        /// </summary>
        /// <param name="part">Places the part. If <see cref="LibraryPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="transform">Position where to place the part</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing fuse command</returns>
        /// <exception cref="OperationFailedException">If the part not placed</exception>
        public IOccFuse PlaceFuse(LibFuse part,
            TransformProperty<LengthProperty> transform,
            ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                var resultParent = PlaceLibraryPart(part, transform, ZeroRotation, linkType) as IOccFuse;

                if (resultParent == null)
                {
                    throw new Exceptions.OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }
                return resultParent;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places a light using the part data.
        /// </summary>
        /// <param name="part">Places the part. If <see cref="LibraryPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="transform">Position where to place the part</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing light command</returns>
        /// <exception cref="OperationFailedException">If the part not placed</exception>
        public IOccLight PlaceLight(LibLight part,
            TransformProperty<LengthProperty> transform,
            ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {

                var resultParent = PlaceLibraryPart(part, transform, ZeroRotation, linkType) as IOccLight;

                if (resultParent == null)
                {
                    throw new Exceptions.OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }
                return resultParent;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places a resistor using the part data.
        /// </summary>
        /// <param name="part">Places the part. If <see cref="LibraryPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="transform">Position where to place the part</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing connectable object command</returns>
        /// <exception cref="OperationFailedException">If the part not placed</exception>
        public IOccResistor PlaceResistor(LibResistor part,
            TransformProperty<LengthProperty> transform,
            ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                var resultParent = PlaceLibraryPart(part, transform, ZeroRotation, linkType) as IOccResistor;

                if (resultParent == null)
                {
                    throw new Exceptions.OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }

                return resultParent;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places a splice using the part data.
        /// </summary>
        /// <param name="part">Places the part. If <see cref="LibraryPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="transform">Position where to place the part</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing splice command</returns>
        /// <exception cref="OperationFailedException">If the part not placed</exception>
        public IOccSplice PlaceSplice(LibSplice part,
            TransformProperty<LengthProperty> transform,
            ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                var resultParent = PlaceLibraryPart(part, transform, ZeroRotation, linkType) as IOccSplice;

                if (resultParent == null)
                {
                    throw new Exceptions.OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }
                return resultParent;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places an extra using the part data.
        /// Use @linktype argument when placing WMTE. 
        /// </summary>
        /// <param name="part">Places the part. If <see cref="LibraryPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="transform">Position where to place the part</param>
        /// <param name="rotation">Rotation of a part</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing mechanical part command</returns>
        /// <exception cref="OperationFailedException">If the part not placed</exception>
        public IPartBase PlacePart(BaseLibMechanicalPart part,
            TransformProperty<LengthProperty> transform,
            TransformProperty<AngleProperty> rotation,
            ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                // Any placed occurrence implementing IPartBase is accepted as a mechanical part
                // result.
                var resultParent = PlaceLibraryPart(part, transform, rotation, linkType) as IPartBase;

                if (resultParent == null)
                {
                    throw new Exceptions.OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }
                return resultParent;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places a leading part using the part data.
        /// Use @linktype argument when placing WMTE.
        /// </summary>
        /// <param name="part">Places the part. If <see cref="QUADATO.Harness.API.LibraryParts.BaseLibLeadingPart.IsDummy"/> is true will place the corresponding part class. Must not be null</param>
        /// <param name="transform">Position where to place the part</param>
        /// <param name="rotation">Rotation of a part</param>
        /// <param name="linkType">Connectibility of the created occurrence</param>
        /// <returns>Output result of placing part command</returns>
        /// <exception cref="OperationFailedException">If the part not placed</exception>
        public IOccLeadingPartBase PlaceLeadingPart(BaseLibLeadingPart part,
            TransformProperty<LengthProperty> transform,
            TransformProperty<AngleProperty> rotation,
            ApiLinkType linkType = ApiLinkType.Mandatory)
        {
            try
            {
                // The placed occurrence must implement IOccLeadingPartBase, or placement is
                // reported as failed.
                var resultParent = PlaceLibraryPart(part, transform, rotation, linkType) as IOccLeadingPartBase;

                if (resultParent == null)
                {
                    throw new Exceptions.OperationFailedException($"Placing command failed during placing part {part.PartNumber}.");
                }
                return resultParent;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }
}
