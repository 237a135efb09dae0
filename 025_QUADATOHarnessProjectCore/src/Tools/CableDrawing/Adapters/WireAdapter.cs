/*
 * Adapts 3D wire and control-path occurrences into a 2D cable drawing, extending its base
 * adapter's control-path behaviour. When additional occurrences are generated, each wire end whose
 * pin has no 2D counterpart in the current cable unit gets a new control point. Relation creation
 * then ties the 2D wire to the 2D versions of its parent 3D bundles. At ends that lead to another
 * cable unit, it also ties the wire to the first pin of a wire terminal. The steps share the 2D
 * drawing, the 3D designer and the occurrence tracker, and link 2D and 3D objects only through ID
 * and IDW lookups. Removal disposes the wire's end nodes, and cable shield wires drop end control
 * points that are neither pins nor special components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences;
using OccCControlPoint = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCControlPoint;
using OccCPin = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCPin;
using OccCSpecialComponentBase = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSpecialComponentBase;
using OccNode = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccNode;

#pragma warning disable 649
namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    internal class WireAdapter : ControlPathAdapter, IWireAdapter
    {
        /// <summary>
        /// Creates the 2D end point for one wire end and attaches it to the wire and the cable
        /// unit. For IOccCWire wires it reads the 3D wire's start or end node, and the result is
        /// null if that node has CableShieldNotAtPin set. A coated node yields a coating point, and
        /// any other node yields a plain control point. Either point takes the node's name and, as
        /// IDW, the first or last 3D control point ID. Any other case falls back to a generic
        /// point.
        /// </summary>
        protected virtual OccCPoint AddControlPointForPin(OccCControlPath wire, bool toStart, OccControlPath wire3D,
            List<string> wire3DControlPoints, OccCCableUnit cableUnit, FlexDesigner designer3d,
            FlexCableDrawing designer2D)
        {
            if (designer2D == null || wire == null)
            {
                return null;
            }

            OccCControlPoint controlPoint = null;
            if (wire is IOccCWire platWire)
            {
                var originalWire3D = designer3d.GetOccurrenceByID(platWire.IDW) as IOccWire;

                OccNode pinNode = toStart ? originalWire3D.GetStartNode() : originalWire3D.GetEndNode();
                // With 3D control points [P1, N1, P2], the start end maps to P1 and the end maps
                // to P2.
                var controlPointId = toStart ? wire3DControlPoints[0] : wire3DControlPoints.Last();
                if (pinNode != null && pinNode.CableShieldNotAtPin)
                {
                    return null;
                }
                if (pinNode != null)
                {
                    if (pinNode.Coating)
                    {
                        controlPoint = new OccCCoatingPoint(designer2D);
                    }
                    else
                    {
                        controlPoint = new OccCControlPoint(designer2D);
                    }


                    designer2D.AddOccurrence(controlPoint);
                    controlPoint.Name = pinNode.Name;
                    controlPoint.IDW = controlPointId;
                }
            }

            // The fallback point gets no IDW, so it cannot later be found by a 3D ID. Its name is
            // built from its ID after it has been added to the drawing.
            if (controlPoint == null)
            {
                RedPillMod.Assert(true, "dev.user", "Called for other type than IOccWire. Fallback solution used.",
                    true, true, false);
                controlPoint = new OccCControlPoint(designer2D);
                designer2D.AddOccurrence(controlPoint);
                controlPoint.Name = $"cp_endpoint_{controlPoint.ID}";
            }

            // The point is put at the wire end matching toStart before its cable unit relation is
            // made.
            if (toStart)
            {
                wire.PrependControlPoint(controlPoint);
            }
            else
            {
                wire.AppendControlPoint(controlPoint);
            }

            var occAdapter = new COccurrenceAdapterFactory().GetAdapter(wire);
            // The relation between the cable unit and the wire supplies the order, or 0 when there
            // is no such relation.
            occAdapter.CreateCableUnitRelations(controlPoint, cableUnit, designer2D, designer2D.GetRelation(cableUnit, wire)?.Order ?? 0);

            return controlPoint;
        }
        /// <summary>
        /// Returns the 3D bundles that contain the wire's 3D counterpart through a containment
        /// relation. The list is empty, never null, when occ2D is not non-graph derived or has no
        /// 3D counterpart.
        /// </summary>
        protected virtual List<BaseOccurrence> GetParentBundles(BaseOccurrence occ2D, FlexDesigner designer3D)
        {
            var parentBundles = new List<BaseOccurrence>();
            if (occ2D is OccCNonGraphDerrivedBase)
            {
                OccCNonGraphDerrivedBase occD = occ2D as OccCNonGraphDerrivedBase;
                var wire3D = designer3D.GetOccurrenceByID(occD.IDW);
                if (wire3D != null)
                {
                    foreach (var master in designer3D.GetMasterOccs(wire3D, RelationType.cOCCOCCRELATION_CONTAINMENT))
                    {
                        if (master is OccBundle bundle)
                        {
                            parentBundles.Add(bundle);
                        }
                    }
                }
            }
            return parentBundles;
        }
        /// <summary>
        /// Only a wire inside a 2D bundle or twist gets containment. Every other pairing falls back
        /// to a copy-of relation.
        /// </summary>
        protected virtual RelationType GetRelationType(BaseOccurrence Master, BaseOccurrence Slave)
        {
            if (Master is OccCBundle || Master is OccCTwistAH)
            {
                if (Slave is OccCWire)
                {
                    return RelationType.cOCCOCCRELATION_CONTAINMENT; //child wires should be updated when scaled or moved.
                }
            }
            return RelationType.cOCCOCCRELATION_COPY_OF;
        }

        /// <summary>
        /// Runs the base relations first, then links each parent bundle's 2D control path to this
        /// wire with order -1. Bundles with no 2D control path are skipped.
        /// </summary>
        public override void CreateRelationsships(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D, occTracker);
            var bundles = GetParentBundles(occ2D, designer3D);
            if (bundles != null && bundles.Count > 0)
            {
                foreach (var bundle in bundles)
                {
                    var bundle2D = designer2D.GetOccurrenceByIDW(bundle.ID) as OccCControlPath;

                    if (bundle2D != null)
                    {
                        // Rotation is added to the containment actions except for a cable shield
                        // wire inside a shield. The actions always come from the containment type,
                        // even when GetRelationType picks copy-of.
                        var propagateRotation = !(occ2D is OccCCableShieldWire && bundle2D is OccCShield);
                        designer2D.AddOccOccRelation(bundle2D, occ2D, GetRelationType(bundle2D, occ2D), order: -1, actions: propagateRotation ? GetRelationActions(RelationType.cOCCOCCRELATION_CONTAINMENT).Append(RelationAction.Rotation) : GetRelationActions(RelationType.cOCCOCCRELATION_CONTAINMENT));
                    }
                }
            }
        }

        /// <summary>
        /// Checks only the first and last 3D control points, and only when the 3D wire has at least
        /// two of them. Each end that passes ShouldAttachWireTerminal is joined to its wire
        /// terminal's pin.
        /// </summary>
        public override void CreateRelationsshipsForAdditionalOccs(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            var ControlPath2D = occ2D as OccCControlPath;
            var Wire3D = designer3D.GetOccurrenceByID(ControlPath2D?.IDW) as OccControlPath;
            var wire3DControlPoints = Wire3D?.GetAllControlPoints();

            if (wire3DControlPoints != null && wire3DControlPoints.Count > 1)
            {
                if (ShouldAttachWireTerminal(ControlPath2D, wire3DControlPoints, 0, designer3D, occTracker, cableUnit))
                {
                    ConnectToWireTerminal(designer3D, designer2D, ControlPath2D, Wire3D, wire3DControlPoints, FirstOrLast.First, occTracker);
                }

                if (ShouldAttachWireTerminal(ControlPath2D, wire3DControlPoints, wire3DControlPoints.Count - 1,
                        designer3D, occTracker, cableUnit))
                {
                    ConnectToWireTerminal(designer3D, designer2D, ControlPath2D, Wire3D, wire3DControlPoints,
                        FirstOrLast.Last, occTracker);
                }
            }
        }

        private enum FirstOrLast
        {
            First,
            Last
        }

        /// <summary>
        /// Puts the terminal's first 2D pin at the chosen wire end, then relates that pin to the
        /// wire's 2D end node. Nothing happens when the 3D end has no terminal or the terminal has
        /// no 2D connectable object.
        /// </summary>
        private void ConnectToWireTerminal(FlexDesigner designer3D, FlexCableDrawing designer2D, OccCControlPath wire2d, OccControlPath wire3d, List<string> points3d, FirstOrLast firstOrLast, OccurrenceTracker occTracker)
        {
            var index = firstOrLast == FirstOrLast.First ? 0 : points3d.Count - 1;
            var point3D = points3d[index];

            var wireTerminal = GetWireTerminal(designer3D, point3D, wire3d);

            if (wireTerminal != null)
            {
                var connectableObject = designer2D.GetOccurrenceByIDW(wireTerminal?.ID) as OccCConnectableObject;
                if (connectableObject != null)
                {
                    var pin = connectableObject.GetPins().ToList().FirstOrDefault();

                    if (firstOrLast == FirstOrLast.First)
                    {
                        wire2d.PrependControlPoint(pin);
                    }
                    else
                    {
                        wire2d.AppendControlPoint(pin);
                    }

                    ConnectWireToPinOfTerminal(designer3D, designer2D, wire2d, points3d, pin, firstOrLast);
                }
            }
        }

        private void ConnectWireToPinOfTerminal(FlexDesigner designer3D, FlexCableDrawing designer2D, OccCControlPath wire2d,
            List<string> points3d, OccCPin pin2d, FirstOrLast firstOrLast)
        {
            var index = firstOrLast == FirstOrLast.First ? 0 : points3d.Count - 1;
            var point3D = points3d[index];

            var occ3D = designer3D.GetOccurrenceByID(point3D);
            // A 3D end that is a node is used as it is. A pin is resolved to its node on this
            // wire's 3D control path.
            var node = occ3D is OccNode ? point3D : (occ3D as IOccPin).GetNode(designer3D.GetOccurrenceByID(wire2d.IDW) as IControlPath)?.ID;

            var wireNode2D = designer2D.GetOccurrenceByIDW(node) as OccCNode;

            designer2D.AddOccOccRelation(pin2d, wireNode2D, RelationType.ConnectsManySlaveToMaster, 0, GetRelationActions(RelationType.ConnectsManySlaveToMaster), true);
        }

        /// <summary>
        /// Finds the first wire terminal slaved to the node at a 3D end point. The point can be a
        /// pin, which is resolved to its node on wire3d, or a node itself.
        /// </summary>
        private OccWireTerminal GetWireTerminal(FlexDesigner designer3D, string point3d, OccControlPath wire3d)
        {
            OccWireTerminal wireTerminal = null;

            OccNode node = null;
            var pin = designer3D.GetOccurrenceByID(point3d);
            if (pin is OccPin)
            {
                node = (pin as OccPin).GetNode(wire3d);
            }

            if (pin is OccNode)
            {
                node = designer3D.GetOccurrenceByID(point3d) as OccNode;
            }

            if (node != null)
            {
                wireTerminal = designer3D.GetSlavedOccsFirstIs<OccWireTerminal>(node) as OccWireTerminal;
            }

            return wireTerminal;
        }
        /// <summary>
        /// Extends the base result with new end points. A point is made only where DoesPinExist
        /// reports no 2D pin for that end, and null results from AddControlPointForPin are left
        /// out.
        /// </summary>
        public override List<BaseOccurrence> GenerateAdditionalOccurences(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3d, FlexCableDrawing designer2d)
        {
            var result = base.GenerateAdditionalOccurences(occ2D, cableUnit, designer3d, designer2d);

            var addOcc = occ2D as ICableDrawingDerrivedOcc;
            if (addOcc != null)
            {
                var Wire3D = designer3d.GetOccurrenceByID(addOcc.IDW) as OccControlPath;
                var cPath2D = occ2D as OccCControlPath;

                if (Wire3D != null && cPath2D != null)
                {
                    var cp3DIds = Wire3D.GetAllControlPoints();
                    if (cp3DIds.Count > 1)
                    {
                        OccCPoint creationResult = null;

                        if (!DoesPinExist(cPath2D, cp3DIds[0], designer2d, designer3d, startOfWire: true, cableUnit))
                        {
                            creationResult = AddControlPointForPin(cPath2D, true, Wire3D, cp3DIds, cableUnit, designer3d, designer2d);
                            if (creationResult != null)
                            {
                                result.Add(creationResult);
                            }
                        }
                        if (!DoesPinExist(cPath2D, cp3DIds[cp3DIds.Count - 1], designer2d, designer3d, startOfWire: false, cableUnit))
                        {
                            creationResult = AddControlPointForPin(cPath2D, false, Wire3D, cp3DIds, cableUnit, designer3d, designer2d);
                            if (creationResult != null)
                            {
                                result.Add(creationResult);
                            }
                        }

                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Besides the base removal, disposes the 2D wire's start and end nodes together with their
        /// decorators.
        /// </summary>
        public override void RemoveAdditionalOccurrences(BaseOccurrence occ2D, OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D)
        {
            base.RemoveAdditionalOccurrences(occ2D, cableUnit, designer3D, designer2D);
            var wire = occ2D as OccCWire;

            if (wire != null)
            {
                if (wire.StartNode != null)
                {
                    DisposeOccurrenceWithDecorators(wire.StartNode);
                }
                if (wire.EndNode != null)
                {
                    DisposeOccurrenceWithDecorators(wire.EndNode);
                }
            }
        }

        /// <summary>
        /// Reports whether a wire end is already represented in the 2D drawing for this cable unit.
        /// The checks run in a fixed order, and the first one that decides returns.
        /// </summary>
        protected bool DoesPinExist(OccCControlPath cpath2d, string pin3dID, FlexCableDrawing cableDrawing,
            FlexDesigner designer3d, bool startOfWire, OccCCableUnit cableUnit)
        {
            var pin = designer3d.GetOccurrenceByID(pin3dID) as IOccPin;

            // A connection pin is replaced by the real pin behind it. If there is none, the end
            // counts as missing. If the real pin has no 3D counterpart, the original ID is kept
            // for the 2D lookup.
            if (pin is OccConnectionPin conPin)
            {
                var realPin = this.GetRealPin(cpath2d, cableDrawing, designer3d, conPin);
                if (realPin == null)
                {
                    return false;
                }

                pin = designer3d.GetOccurrenceByID(realPin?.IDW) as IOccPin;
                pin3dID = pin?.ID ?? pin3dID;
            }

            var pin2d = cableDrawing.GetOccurrenceByIDW(pin3dID) as BaseOccurrence;


            // Only the exact OccSuperPin type is checked here, not subclasses. A super pin from
            // another cable unit counts as missing when one of its virtual pins is connected to
            // this very wire.
            if (pin != null && pin.GetType() == typeof(OccSuperPin))
            {
                if (pin.Connector?.GetParentCableUnit()?.ID != cableUnit.IDW)
                {
                    var myWire = designer3d.GetOccurrenceByID(cpath2d.IDW) as IOccWire;
                    var virtPins = (pin as OccSuperPin).GetVirtualPins();
                    if (virtPins.Any(vp => vp.GetConnectedWires().Any(cw => cw == myWire)))
                    {
                        return false;
                    }
                }
            }

            // A 2D pin or special component counts only when it belongs to the same cable unit.
            if (pin2d is OccCPin || pin2d is OccCSpecialComponentBase)
            {
                var parent2DRealPin = ((ICableDrawingDerrivedOcc)pin2d).GetCableUnit();
                if (parent2DRealPin?.ID == cableUnit.ID)
                {
                    return true;
                }
            }

            // This lookup needs an OccPin. Any other IOccPin gives no terminal. When a terminal
            // exists, the end counts as present only if the terminal has pins and a 2D connectable
            // object.
            var wireTerminal = GetWireTerminal(pin as OccPin, cpath2d, designer3d);
            if (wireTerminal != null)
            {
                return wireTerminal is {PinCount: > 0} && (cableDrawing.GetOccurrenceByIDW(wireTerminal.ID) as OccCConnectableObject != null);
            }

            if (cpath2d.Type == OCC_TYPE.cSHIELDWIRE && !(pin2d is IOccPin))
            {
                return true; // there's a shield wire end that needs an end node at the level 2d but it doesn't have a corresponding pin at the 3rd level. So we'll allow for an exception - the existance of an entering pin doesn't have to be checked in such a case.
            }

            return false;
        }

        /// <summary>
        /// Maps one 3D control point to its 2D points lazily, so nothing runs until the result is
        /// enumerated. Connection pins are expanded by WireAdapterExtensions. A tracked control
        /// point is yielded only when it belongs to this cable unit.
        /// </summary>
        protected override IEnumerable<OccCPoint> GetCp2dForCp3d(OccCControlPath cPath2d, List<string> cp3dIds,
            int cPointIndex, FlexCableDrawing designer2d, FlexDesigner designer3d, OccurrenceTracker occTracker,
            OccCCableUnit cableUnit)
        {
            var pin3d = designer3d.GetOccurrenceByID(cp3dIds[cPointIndex]);

            if (pin3d is OccConnectionPin)
            {
                foreach(var cp in WireAdapterExtensions.GenerateControlPointsForConnectionPin(this, cPath2d, designer2d, designer3d, cp3dIds, cPointIndex, occTracker))
                {
                    yield return cp;
                }
            }
            else
            {
                var result = occTracker.GetAddedOccurrenceByIDW(cp3dIds[cPointIndex]) as ICableDrawingDerrivedOcc;
                if (result is OccCControlPoint)
                {
                    // A tracked point from another cable unit yields nothing here.
                    // ShouldAttachWireTerminal treats that same case as a wire terminal
                    // attachment.
                    if (result.GetCableUnit()?.ID != cableUnit.ID)
                    {
                        yield break;
                    }

                    yield return (OccCControlPoint) result;
                }
                else
                {
                    // Ends with a wire terminal yield nothing, because
                    // CreateRelationsshipsForAdditionalOccs connects them to the terminal's pin
                    // instead.
                    var wireTerminal = GetWireTerminal(pin3d as IOccPin, cPath2d, designer3d);
                    if (wireTerminal != null)
                    {
                        yield break;
                    }

                    foreach (var cp in (base.GetCp2dForCp3d(cPath2d, cp3dIds, cPointIndex, designer2d, designer3d,
                        occTracker, cableUnit)))
                    {
                        yield return cp;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the wire terminal at a pin through the pin's node on this path, matching the
        /// node's control path ID against cPath2d.IDW. For a cable shield wire the terminal is
        /// taken from the node's parent shield node.
        /// </summary>
        private OccWireTerminal GetWireTerminal(IOccPin pin3d, OccCControlPath cPath2d, FlexDesigner designer3d)
        {
            OccNode GetNodeFromPin(IOccPin occPin, OccCControlPath cPath)
            {
                if (occPin == null || cPath == null)
                {
                    return null;
                }

                return occPin.GetNodes().FirstOrDefault(node => node.GetControlPath()?.ID == cPath.IDW);
            }

            if (pin3d == null)
            {
                return null; //this is possible, runtime problem.
            }
            if (!(cPath2d is OccCCableShieldWire))
            {
                // A super pin is swapped for this wire's ending virtual pin that points to it. If
                // there is none, pin3d becomes null and no terminal is found.
                if (pin3d is OccSuperPin vp)
                {
                    if (designer3d.GetOccurrenceByID(cPath2d.IDW) is IOccWire wire3d)
                    {
                        pin3d = wire3d.GetEndingPins()
                            .OfType<OccVirtualPin>()
                            .FirstOrDefault(vpl => vpl.SuperPin?.ID == vp.ID);
                    }
                }

                return GetNodeFromPin(pin3d, cPath2d)?.GetWireTerminal();
            }

            return GetNodeFromPin(pin3d, cPath2d)?.ParentShieldNode?.GetWireTerminal();
        }

        /// <summary>
        /// Decides whether a wire end should join a wire terminal. A 3D pin qualifies when its
        /// connector's cable unit differs from this unit's IDW and its terminal has pins and is
        /// already tracked. A missing connector or cable unit also passes this test, unless the
        /// unit's IDW is itself null.
        /// </summary>
        private bool ShouldAttachWireTerminal(OccCControlPath cPath2d, List<string> cp3dIds, int cPointIndex,
            FlexDesigner designer3d, OccurrenceTracker occTracker, OccCCableUnit cableUnit)
        {
            if (designer3d.GetOccurrenceByID(cp3dIds[cPointIndex]) is IOccPin pin3d)
            {
                if (pin3d.Connector?.GetParentCableUnit()?.ID != cableUnit.IDW)
                {
                    var wireTerminal = GetWireTerminal(pin3d, cPath2d, designer3d);
                    if (wireTerminal is {PinCount: > 0} && occTracker.GetAddedOccurrenceByIDW(wireTerminal.ID) != null)
                    {
                        return true;
                    }
                }
            }

            // An end already mapped to a control point of another cable unit also qualifies.
            var mappedOcc = occTracker.GetAddedOccurrenceByIDW(cp3dIds[cPointIndex]) as ICableDrawingDerrivedOcc;
            if ((mappedOcc is OccCControlPoint) && mappedOcc.GetCableUnit()?.ID != cableUnit.ID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// For cable shield wires, the first and last IDs are dropped when their 3D occurrence is
        /// neither a pin nor a special component, which includes IDs with no occurrence. For
        /// example, [N1, P1, N2] becomes [P1]. A single non-pin ID leaves an empty list.
        /// </summary>
        protected override List<string> GetControlPoints(BaseOccurrence occ2D, FlexCableDrawing designer2D, FlexDesigner Designer3D)
        {
            var controlPoints = base.GetControlPoints(occ2D, designer2D, Designer3D);

            if ((occ2D is OccCCableShieldWire))
            {
                var firstCp = controlPoints.FirstOrDefault();
                if (firstCp != null)
                {
                    var firstOcc = Designer3D.GetOccurrenceByID(firstCp);
                    if (!(firstOcc is OccPin) && !(firstOcc is OccSpecialComponentBase))
                    {
                        controlPoints.RemoveAt(0);
                    }
                }

                var lastCp = controlPoints.LastOrDefault();
                if (lastCp != null)
                {
                    var lastOcc = Designer3D.GetOccurrenceByID(lastCp);
                    if (!(lastOcc is OccPin) && !(lastOcc is OccSpecialComponentBase))
                    {
                        controlPoints.RemoveAt(controlPoints.Count - 1);
                    }
                }
            }

            return controlPoints;
        }



    }
}
