/*
 * Static helpers that find harness occurrences for platform connection lines and derive wire-end
 * and cable-end data from them. Lookups go through a PlatformDataSearcher. GetWireEnds maps a
 * connection line's parent lines to connectable parts, matches their pins by pin id and labels the
 * result with a WireEndsState. GetWireEndPairs pairs those ends with the two ending infos of a
 * control path. GetCablePosition takes a list of WireEnds and computes both cable ends, either
 * from a shared pin or by averaging the control points of the busiest part and offsetting them. No
 * state is kept between calls.
 */
using QUADATO.Harness.PlatformCore.Extensions;
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Extensions;
    using QUADATO.Harness.PlatformCore.DataModels;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Organization.EndingInfos;

    public static class PlatformSearchHelper
    {
        /// <summary>
        /// A null cable gives null. A flat cable is searched through its direct children only; any
        /// other cable is treated as a forked cable and all its sub-entities are searched. The
        /// first occurrence of type T whose name matches by Match wins, in enumeration order.
        /// </summary>
        public static T FindInCable<T>(this BaseMultiGraphOcc cable, string wirename) where T: BaseOccurrence
        {
            if (cable is null) {
                return null;
            }

            IEnumerable<T> occurences;
            if (cable is OccFlatCable) {
                occurences = cable.Children.OfType<T>();
            }
            else {
                occurences = (cable as OccCableForked).GetAllSubEntities().OfType<T>();
            }
            return occurences.FirstOrDefault(w => w.Name.Match(wirename));
        }

        /// <summary>
        /// Unlike FindInCable, T here only has to implement IOccCablesSubpart, so the search runs
        /// over every BaseOccurrence and filters by T afterwards.
        /// </summary>
        public static T FindSubPartInCable<T>(BaseMultiGraphOcc cable, string wirename) where T : IOccCablesSubpart
        {
            // Returns default if no occurrence matches the name or the match is not a T: Enumerate
            // gives the match alone, or nothing for null.
            return FindInCable<BaseOccurrence>(cable, wirename).Enumerate().OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only a connection whose parent line is a CableLine can give a result. The occurrence
        /// found for that line is returned only if it is a BaseMultiGraphOcc; otherwise the result
        /// is null.
        /// </summary>
        public static BaseMultiGraphOcc FindCableForCableConnection(this ConnectionLine model, PlatformDataSearcher searcher)
        {
            if ((model.GetParentLine() as CableLine) is CableLine cable) {
                return searcher.FindOccurrence(cable) as BaseMultiGraphOcc;
            }
            return null;
        }

        /// <summary>
        /// Whether one of the occurrence's library names is the given part name (case ignored, as in
        /// HasNameAndVariant).
        /// </summary>
        public static bool OccContainsLibraryName(BaseOccurrence occ, string partName)
        {
            return occ.GetLibraryNames().Any(ln => ln.Name.Equals(partName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The variant and at least one library name must both match under the same comparison.
        /// With the default case-insensitive comparison, variant "A" matches "a"; with
        /// caseSensitive set to true it does not.
        /// </summary>
        public static bool HasNameAndVariant(this BaseOccurrence occ, string partName, string partVariant, bool caseSensitive = false)
        {
            var comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return occ.LibraryVariant.Equals(partVariant, comparison) &&
                occ.GetLibraryNames().Any(ln => ln.Name.Equals(partName, comparison));
        }

        /// <summary>
        /// Gives null unless the ending is conductive, its electrical pin is also an
        /// IPinDesignation, and that pin's parent part is connectable. The designation's pin ids
        /// are copied into a list.
        /// </summary>
        public static ConnectablePartAndPin GetConnectablePartOnEndOfWire(ControlPathEndingInfo wireEnding)
        {
            if (!(wireEnding is ConductivePathEndingInfo conductive && conductive.ElectricalPin is IPinDesignation pinDesignation)) {
                return null;
            }
            if (!(conductive.ElectricalPin.PinParentPart is IConnectablePart connectablePart)) {
                return null;
            }
            return new ConnectablePartAndPin() { ConnectablePart = connectablePart, OccPin = conductive.ElectricalPin, PinIds = pinDesignation.GetPinIDs().ToList() };
        }

        public static WireEnds GetWireEnds(ConnectionLine connectionModel, PlatformDataSearcher searcher)
        {
            // Both parts come from the occurrences of the source and target parent lines. The
            // state starts as Valid, and the steps below can only change it to another state.
            var wireEnds = new WireEnds(connectionModel) {SourceConnectablePart = searcher.FindOccurrence(connectionModel.SourceParentLine) as IConnectablePart, TargetConnectablePart = searcher.FindOccurrence(connectionModel.TargetParentLine) as IConnectablePart, State = WireEndsState.Valid};

            var connectionSource = connectionModel.GetSource();
            var connectionTarget = connectionModel.GetTarget();
            var connectionSourcePinId = connectionSource?.PinId;
            var connectionTargetPinId = connectionTarget?.PinId;

            IOccPin sourcePinREsult = null;
            IOccPin targetPinResult = null;
            bool isValidSource = false;
            bool isValidTarget = false;

            // When a pin matches, the part is replaced by the pin's own parent part, which can
            // differ from the parent line's occurrence. If that parent is not an IConnectablePart,
            // the part becomes null.
            if (wireEnds.SourceConnectablePart != null && connectionSourcePinId != null) {
                isValidSource = wireEnds.SourceConnectablePart.FindMatchingPin(
                    connectionSourcePinId, out sourcePinREsult);
                if (isValidSource) {
                    wireEnds.SourceConnectablePart = sourcePinREsult.PinParentPart as IConnectablePart;
                }
            }
            if (wireEnds.TargetConnectablePart != null && connectionTargetPinId != null) {
                isValidTarget = wireEnds.TargetConnectablePart.FindMatchingPin(
                    connectionTargetPinId, out targetPinResult);
                if (isValidTarget) {
                    wireEnds.TargetConnectablePart = targetPinResult.PinParentPart as IConnectablePart;
                }
            }

            // If exactly one side resolved and the unresolved side's parent line was imported as a
            // cable, the result is OneSideOnCableShield, with the missing pin left null. Any other
            // failure, including neither side resolving, gives MissingConnectableEnds with no pins
            // set.
            if (!isValidTarget || !isValidSource) {
                bool isValidEndingOnCable = isValidTarget || isValidSource;
                if (isValidEndingOnCable) {
                    var cableModelLine = isValidTarget ? connectionModel.SourceParentLine : connectionModel.TargetParentLine;
                    if (!(cableModelLine is null) && cableModelLine.ImportType == QUADATO.Harness.PlatformCore.Enums.ImportType.Cable) {
                        wireEnds.State = WireEndsState.OneSideOnCableShield;
                        wireEnds.SourceOccPin = sourcePinREsult;
                        wireEnds.TargetOccPin = targetPinResult;
                        return wireEnds;
                    }
                }
                wireEnds.State = WireEndsState.MissingConnectableEnds;
                return wireEnds;
            }
            // The ends count as on the same pin when both resolve to the very same pin, or when
            // both parts hang under one super pin. The forked-cable check below can still
            // overwrite this state.
            if ((sourcePinREsult == targetPinResult) || AreEndsOnOneSuperPin(wireEnds.SourceConnectablePart, wireEnds.TargetConnectablePart)) {
                wireEnds.State = WireEndsState.EndsOnSamePin;
            }
            
            wireEnds.SourceOccPin = sourcePinREsult;
            wireEnds.TargetOccPin = targetPinResult;

            // This check runs only for forked cables. It finds the sub-part named like the
            // connection and collects the meta pins of its parent entity's ending pins that are
            // super pins or special components.
            if (FindCableForCableConnection(connectionModel, searcher) is OccCableForked fork) {
                if (FindSubPartInCable<IOccCablesSubpart>(fork, connectionModel.GetName()) is IOccCablesSubpart subpart) {
                    var elementEndPins = subpart.GetParentEntity().GetEndingPins().OfType<IOccPin>().Select(p=> p.MetaPin).Where(m => m is BaseOccurrence occ && IsOfTypeSuperPin(occ)).ToList().EmptyIfNull().WhereNotNull().ToList();
                    var isTargetNotSuper = !elementEndPins.Contains(wireEnds.TargetConnectablePartCp as IOccPin);
                    var isSourceNotSuper = !elementEndPins.Contains(wireEnds.SourceConnectablePartCp as IOccPin);
                    if (elementEndPins.IsNotNullOrEmpty()) {
                        // With two such pins, one end outside the list is enough to flag the wire.
                        // With one pin, both ends must be outside it. For example, count 2 with
                        // the target in the list and the source not gives
                        // ParentLayerOnDifferentPin.
                        if ((elementEndPins.Count == 2 && (isTargetNotSuper || isSourceNotSuper))
                            || (elementEndPins.Count == 1 && isTargetNotSuper && isSourceNotSuper)) {
                            wireEnds.State = WireEndsState.ParentLayerOnDifferentPin;
                        }
                    }
                }
            }

            return wireEnds;
        }

        public static WireEndsPairs GetWireEndPairs(ConnectionLine connectionModel, IControlPathBase controlPath, PlatformDataSearcher searcher)
        {
            // A null control path gives a null count, which fails the check against 2. So exactly
            // two ending infos are required.
            var endingInfos = controlPath?.GetEndingInfos().ToList();
            if (endingInfos?.Count != 2) {
                return null;
            }

            // The last argument is false for shield wires and cable shield graph conductors. The
            // pair is returned only if IsValid accepts it, and the equality flags are set only on
            // a valid pair.
            WireEndsPairs wireEndsPair = new WireEndsPairs(GetWireEnds(connectionModel, searcher), GetConnectablePartOnEndOfWire(endingInfos[0]), GetConnectablePartOnEndOfWire(endingInfos[1]), !(controlPath is OccShieldWire) && !(controlPath is OccCablesShieldGraphCond));

            if (!wireEndsPair.IsValid()) {
                return null;
            }

            wireEndsPair.SetWireEndsEquality();
            return wireEndsPair;
        }

        /// <summary>
        /// True only when both parts are pin carriers whose ParentOfPins is non-null, is a super
        /// pin or special component, and is the same on both sides.
        /// </summary>
        public static bool AreEndsOnOneSuperPin(IConnectablePart connectablePartFrom, IConnectablePart connectablePartTo)
        {
            var pinCarrierFrom = connectablePartFrom as IPinCarrier;
            var pinCarrierTo = connectablePartTo as IPinCarrier;
            if (pinCarrierFrom is null || pinCarrierTo is null) {
                return false;
            }

            var parentOfPinsFrom = pinCarrierFrom.ParentOfPins;
            var parentOfPinsTo = pinCarrierTo.ParentOfPins;
            return !(parentOfPinsFrom is null || parentOfPinsTo is null) &&
                   IsOfTypeSuperPin(parentOfPinsFrom) &&
                   IsOfTypeSuperPin(parentOfPinsTo) && parentOfPinsFrom == parentOfPinsTo;
        }

        /// <summary>
        /// A special component is its own control point. Otherwise the pin's ConnectionPin is used
        /// when it is an oriented control point. Failing that, the pin's MetaPin is used when it is
        /// a super pin, then the pin itself when it is an oriented control point, else null.
        /// </summary>
        public static OccOrientedControlPoint FindOrientedControlPoint(IConnectablePart connectablePart, IOccPin occPin)
        {
            if (connectablePart is null || occPin is null) {
                return null;
            }

            if (connectablePart is OccSpecialComponentBase specialComponentBase) {
                return specialComponentBase;
            }
            if (!(occPin.ConnectionPin is OccOrientedControlPoint connectionPin)) {
                connectionPin = occPin.MetaPin as OccSuperPin ?? occPin as OccOrientedControlPoint;
            }
            return connectionPin;
        }

        /// <summary>
        /// Special component bases are grouped with super pins, so both count as a shared parent of
        /// pins.
        /// </summary>
        private static bool IsOfTypeSuperPin(BaseOccurrence occ) => occ.ObjectIs<OccSuperPin>() || occ.ObjectIs<OccSpecialComponentBase>();

        /// <summary>
        /// A connector's position is the mean center of its connected pins, a control point gives
        /// its center, and an assembly gives its origin. Any other type gives Point3.Invalid.
        /// </summary>
        private static QUADATO.Harness.MathLib.Point3 GetConnectablePartPosition(IConnectablePart occ)
        {
            if (occ is OccConnector connector) {
                return connector.Children.OfType<OccPin>().Where(pin => pin.Connected).Select(p => p.Center).Average();
            }
            if (occ is OccControlPoint controlPoint) {
                return controlPoint.Center;
            }
            if (occ is BaseAssemblyOcc assemblyOcc) {
                return assemblyOcc.GetOrigin();
            }
            return QUADATO.Harness.MathLib.Point3.Invalid;
        }

        /// <summary>
        /// This mirrors GetConnectablePartPosition for direction, normalizing each result. Any
        /// other type gives the zero vector.
        /// </summary>
        private static QUADATO.Harness.MathLib.Vector3 GetConnectablePartToCableEndDirection(IConnectablePart occ)
        {
            if (occ is OccConnector connector) {
                return connector.Children.OfType<OccPin>().Where(pin => pin.Connected).Select(p => p.Orientation).Average().ToNormalized();
            }
            if (occ is OccControlPoint controlPoint) {
                return controlPoint.Rotation.ToNormalized();
            }
            if (occ is BaseAssemblyOcc assemblyOcc) {
                return assemblyOcc.Rotation().ToNormalized();
            }
            return QUADATO.Harness.MathLib.Vector3.Zero;
        }

        private static OccSuperPin GetSuperPin(IConnectablePart occ)
        {
            if (occ is OccConnector connector)
                return connector.SuperPin;
            if (occ is BaseAssemblyOcc assemblyOcc)
                return assemblyOcc.GetConnectionPin();
            return null;
        }

        private static OccSuperPin GetSuperPin(IEnumerable<IConnectablePart> connectableParts)
        {
            // A super pin is returned only if exactly one distinct value remains. Null counts as a
            // value, so a part with no super pin next to one that has one gives null, and so does
            // an empty input.
            var pins = connectableParts.Select(GetSuperPin).ToArray().Distinct().ToArray();

            return pins.Length != 1 ? null : pins[0];
        }

        public static Tuple<ControlPointReference, ControlPointReference>
             GetCablePosition(List<WireEnds> wireEndList, FlexDesigner org, bool connectToSuperPin = false)
        {
            // The offset comes from the settings, and the workdesk check decides how the ends are
            // placed below.
            float distance = (float)org.Settings.CableEndOffset.NumVal;
            bool isWorkdesk = org.IsRuntimeEnvironment(CmdRunEnv.Workdesk);

            var sourcePoint = GetPositionOfCableEnd(wireEndList, true, distance, isWorkdesk, out var isSourceSuperPin, connectToSuperPin );
            var targetPoint = GetPositionOfCableEnd(wireEndList, false, distance, isWorkdesk, out var isTargetSuperPin, connectToSuperPin);
            
            // On the workdesk, GetPositionOfCableEnd returns flattened points without the offset.
            // Here each end that is not a super pin is moved by the offset along the vector
            // between the two original points. Both points are read first, so moving the source
            // end does not change the target's vector.
            if (isWorkdesk) {
                var sPoint = sourcePoint.Position;
                var tPoint = targetPoint.Position; 
                if (!isSourceSuperPin) {
                    Vector3 sourceTargetVector3 = new Vector3(sPoint, tPoint);
                    sourcePoint = GetControlPointReference(sPoint, distance, sourceTargetVector3);
                }

                if (!isTargetSuperPin) {
                    Vector3 targetSourceVector3 = new Vector3(tPoint, sPoint);
                    targetPoint = GetControlPointReference (tPoint, distance, targetSourceVector3);
                }
            }
            return Tuple.Create(sourcePoint, targetPoint);
        }

        /// <summary>
        /// Gets a position of the cable end based on offset
        /// and average of the orientedControl points to which
        /// the wire is connected.
        /// </summary>
        private static ControlPointReference GetPositionOfCableEnd(List<WireEnds> wireEndsList, bool ofSourcePoint, float distance,bool isWorkdesk, out bool isSuperPin, bool connectToSuperPin = false)
        {
            // Only wire ends that pass IsValid and are in Valid or OneSideOnCableShield state
            // count.
            isSuperPin = false;
            var validWireEnds = wireEndsList.Where(wireEnds => wireEnds.IsValid() && (wireEnds.State == WireEndsState.Valid || wireEnds.State == WireEndsState.OneSideOnCableShield)).ToList();

            // If all ends on this side share one distinct connection pin, it is returned as is and
            // isSuperPin stays false, so the workdesk offset still applies. Only a shared super
            // pin sets isSuperPin to true.
            if (connectToSuperPin) {
                var pins = validWireEnds.Select(wireEnds => wireEnds.GetConnectablePartCpRaw<OccConnectionPin>(ofSourcePoint)).WhereNotNull().Distinct().ToList();
                if (pins.Count == 1) {
                    return pins[0];
                }
                var superPin = GetSuperPin(validWireEnds.Select(wireEnds => wireEnds.GetConnectablePart(ofSourcePoint)).WhereNotNull().Distinct().ToList());
                if (superPin != null) {
                    isSuperPin = true;
                    return superPin;
                }
            }

            // Wire ends are grouped by their part on this side, and the group with the most wires
            // wins. A tie goes to the key whose ID sorts first by string CompareTo; for example,
            // with three wires each on parts "P1" and "P2", P1 wins. Because the count starts at
            // int.MinValue, the first group is always taken first.
            IGrouping<IConnectablePart, WireEnds> groupWithMajorPinCount = null;
            int pinCountMajor = int.MinValue;
            string pinIdMajor = string.Empty;
            var groups = validWireEnds.Where(we => we.GetConnectablePart(ofSourcePoint) != null).GroupBy(wireEnds => wireEnds.GetConnectablePart(ofSourcePoint));
            foreach (var group in groups) {
                int pinCount = group.Count();
                if (pinCount > pinCountMajor || (pinCount == pinCountMajor && group.Key.ID.CompareTo(pinIdMajor) < 0)) {
                    pinCountMajor = pinCount;
                    groupWithMajorPinCount = group;
                    pinIdMajor = group.Key.ID;
                }
            }
            // The end's origin is the average center of the chosen group's control points on this
            // side.
            var orientedCps = groupWithMajorPinCount.Select(wireEnds => wireEnds.GetConnectablePartCp(ofSourcePoint));
            var origin = orientedCps.Select(pin => pin.Center).Average();
            // On the workdesk, Z is set to 0 and the offset is left to GetCablePosition.
            if (isWorkdesk) {
                origin.Z = 0;
                return origin;
            }
            // Otherwise the origin is moved along the average orientation of those same control
            // points.
            var directionCable = orientedCps.Select(pin => pin.Orientation).Average();

            return GetControlPointReference(origin, distance, directionCable);
        }

        private static ControlPointReference GetControlPointReference(QUADATO.Harness.MathLib.Point3 origin, float distance, QUADATO.Harness.MathLib.Vector3 direction)
        {
            // Normalizing first makes the distance the true length of the offset. For example,
            // direction (0,0,4) with distance 5 adds (0,0,5) to the origin.
            direction.Normalize();
            return origin + distance * direction;
        }
    }
}
