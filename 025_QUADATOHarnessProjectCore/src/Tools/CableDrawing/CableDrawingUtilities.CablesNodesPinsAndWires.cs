/*
 * Static helpers for a cable drawing model, mostly walking the master and slave relations kept by
 * an occurrence's ParentOrganizer. They find a cable's insulator or twist, a node's coating point
 * or point, a pin's nodes, super pin, virtual pins and owning object, and a wire's nodes, pins,
 * hook-up points and end positions, and they create segment relations. Most queries first check
 * the occurrence and its organizer and return null, false or an empty result when either is
 * missing. The pin lookups recurse through PinGetSuperPin, so a virtual pin resolves to the object
 * that owns its super pin. OccCGraphLoadSymbolRenderable loads library 2D graphics into a
 * renderable root and calls FinalizeLoadGraphic on every path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives;
using static QUADATO.Harness.MathLib.Utils.Math2D;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public static partial class CableDrawingUtilities
    {
        /// <summary>
        /// Returns true only when a cable drawing view exists and its document type fits the
        /// occurrence's side. A side mismatch sets the result to false but does not stop the load,
        /// so the graphics still load into root. With no view it returns false and loads nothing.
        /// </summary>
        public static bool OccCGraphLoadSymbolRenderable(OccCGraphBase graphOcc, IRenderable root)
        {
            bool ret = false;

            View graphicsLibView = graphOcc.GetCableDrawingView();
            // The assert only reports a missing view and execution continues; the null check below
            // is what skips the load.
            RedPillMod.Assert(graphicsLibView != null, "dev.alpha", StringExtension.FormatMe("Occurrence '{0}' has no 2D library graphics", graphOcc.ToString()));

            if (graphicsLibView != null)
            {
                ret = true;

                if (graphOcc is IOccWithSide)
                {
                    DirectionEnum sheetSide = ExtendsToStatic(graphOcc as IOccWithSide);
                    // DirectionEnum.Unset means the element has no side, so any view passes. Left
                    // needs the LeftSideView flag and every other side needs RightSideView.
                    if (sheetSide != DirectionEnum.Unset)
                        if (!graphicsLibView.DocumentType.HasFlag(sheetSide == DirectionEnum.Left ? ViewDocumentType.CableDrawingLeft : ViewDocumentType.CableDrawingRight))
                            ret = false;
                }

                // LibPrevId takes the view ID before loading, and the loader below receives it, so
                // an empty view ID skips the graphics load.
                graphOcc.LibPrevId = graphicsLibView.ID;
                // The scene manager stays null when there is no organizer or current view, and is
                // passed to the loader as null.
                ControlSceneManager mgr = null;

                if (graphOcc.ParentOrganizer != null && graphOcc.ParentOrganizer.CurrentView != null)
                {
                    mgr = graphOcc.ParentOrganizer.CurrentView.SceneManager;
                }

                int libPartId = graphOcc.OpenLibPart();
                Dictionary<string, string> pixlePaths = null;
                // Combines the library ID and version; its string form identifies the library
                // entity for the loader.
                GUIDVer guidVer = new GUIDVer(graphOcc.LibID, graphOcc.LibVersion);

                if (!graphOcc.LibPrevId.IsNullOrEmpty())
                {
                    LibPartLoader.LoadEntityGraphics2D(mgr, libPartId, graphOcc.ParentOrganizer.LibraryPool.LibraryProvider.StorageRead, root,
                                                        true, out pixlePaths, guidVer.ToString(), graphOcc.LibPrevId);
                }
            }
            // Called whether or not a view was found, so finalization runs after both success and
            // failure.
            graphOcc.FinalizeLoadGraphic();

            return ret;
        }

        #region Cable

        /// <summary>
        /// Returns the first insulator slaved to the cable, or null when there is none or the cable
        /// has no organizer.
        /// </summary>
        public static OccCInsulator CableGetInsulator(OccCCable cable)
        {
            if (cable != null && cable.ParentOrganizer != null)
            {
                return cable.ParentOrganizer.GetSlavedOccsIs<OccCInsulator>(cable).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Same lookup as CableGetInsulator but for twists, giving the first slaved twist or null.
        /// </summary>
        public static OccCTwist CableGetTopTwist(OccCCable cable)
        {
            if (cable == null) return null;

            FlexBaseOrganizer _Organizer = cable.ParentOrganizer;
            if (_Organizer == null) return null;

            IEnumerable<OccCTwist> _Twists = _Organizer.GetSlavedOccsIs<OccCTwist>(cable);
            if (_Twists == null) return null;

            return _Twists.FirstOrDefault();
        }

        #endregion

        #region Node

        /// <summary>
        /// SingleOrDefault throws when the node has more than one coating point master under
        /// ConnectsManySlaveToMaster; zero gives null.
        /// </summary>
        public static OccCCoatingPoint NodeGetCoatingPoint(OccCNode node)
        {
            if (node == null || node.ParentOrganizer == null)
                return null;
            return node.ParentOrganizer.GetMasterOccs(node, RelationType.ConnectsManySlaveToMaster).OfType<OccCCoatingPoint>().SingleOrDefault();
        }

        /// <summary>
        /// Extension method that reads the node's own Parents instead of asking the organizer, and
        /// picks the single OccCPoint among them with SingleOrDefaultSafe.
        /// </summary>
        public static OccCPoint NodeGetPoint(this OccCNode node)
        {
            if (node == null)
                return null;

            IEnumerable<BaseOccurrence> _MasterOccs = node.Parents;
            if (_MasterOccs == null)
                return null;

            IEnumerable<OccCPoint> _TypedOccs = _MasterOccs.OfType<OccCPoint>();
            if (_TypedOccs == null)
                return null;

            return _TypedOccs.SingleOrDefaultSafe();
        }

        #endregion

        #region Pin

        /// <summary>
        /// Returns an empty sequence rather than null on missing input. The OfType query is lazy,
        /// so the relations are read only when the result is enumerated.
        /// </summary>
        public static IEnumerable<OccCNode> PinGetNodes(OccCPin pin)
        {
            if (pin == null || pin.ParentOrganizer == null)
                return Enumerable.Empty<OccCNode>();
            return pin.ParentOrganizer.GetSlavedOccs(pin, RelationType.ConnectsManySlaveToMaster).OfType<OccCNode>();
        }

        /// <summary>
        /// Resolves the object owning a pin. A virtual pin recurses through its super pin, so it
        /// answers for the super pin. With one PartOfSymbolTop master that master is returned; with
        /// several, the one that is not an assembly is chosen. For example, a pin under both a
        /// connector and an assembly yields the connector.
        /// </summary>
        public static OccCConnectableObject PinGetConnectableObject(OccCPin Pin)
        {
            if (Pin == null || Pin.ParentOrganizer == null)
                return null;
            else
            {
                var _SuperPin = CableDrawingUtilities.PinGetSuperPin(Pin);
                if (_SuperPin == null)
                {
                    var _ConnObjects = Pin.ParentOrganizer.GetMasterOccs(Pin, RelationType.PartOfSymbolTop).OfType<OccCConnectableObject>();

                    // Count() runs the query once, and the chosen branch enumerates it again.
                    if (_ConnObjects.Count() > 1)
                    {
                        //multiple connectable objects in pin => take the one that is not an assembly
                        return _ConnObjects.SingleOrDefaultSafe(master => !master.IsAssembly);
                    }
                    else
                    {
                        return _ConnObjects.FirstOrDefault(); //unique connectable object in pin
                    }
                }
                else
                    return CableDrawingUtilities.PinGetConnectableObject(_SuperPin);
            }
        }

        /// <summary>
        /// Recurses through super pins like PinGetConnectableObject, but SingleOrDefault throws
        /// when more than one special component is a PartOfSymbolTop master, and there is no
        /// assembly filter.
        /// </summary>
        public static OccCSpecialComponentBase PinGetSpecialComponent(OccCPin pin)
        {
            if (pin == null || pin.ParentOrganizer == null)
                return null;

            OccCPin SuperPin = PinGetSuperPin(pin);
            if (SuperPin == null)
            {
                return pin.ParentOrganizer.GetMasterOccs(pin, RelationType.PartOfSymbolTop).OfType<OccCSpecialComponentBase>().SingleOrDefault();
            }
            else
            {
                return PinGetSpecialComponent(SuperPin);
            }
        }

        /// <summary>
        /// A pin's super pin is its master under PinPointConnectionRelation; PinIsVirtual and the
        /// recursive owner lookups depend on this.
        /// </summary>
        public static OccCPin PinGetSuperPin(OccCPin Pin)
        {
            if (Pin == null || Pin.ParentOrganizer == null)
                return null;

            // SingleOrDefault throws if the pin has more than one PinPointConnectionRelation master. A
            // master that is not an OccCPin yields null.
            return Pin.ParentOrganizer.GetMasterOccs(Pin, RelationType.PinPointConnectionRelation).SingleOrDefault() as OccCPin;
        }

        /// <summary>
        /// A pin counts as virtual exactly when it has a super pin; null or unorganized pins are
        /// not virtual.
        /// </summary>
        public static bool PinIsVirtual(OccCPin Pin)
        {
            if (Pin == null || Pin.ParentOrganizer == null)
                return false;

            OccCPin _SuperPin = PinGetSuperPin(Pin);
            return _SuperPin != null;
        }

        /// <summary>
        /// Returns a new materialized list on every call. Slaves are read only when IsSuperPin is
        /// set, so a pin without that flag gets an empty list even if it has slaves. Cast throws
        /// InvalidCastException if a slave under PinPointConnectionRelation is not an OccCPin.
        /// </summary>
        public static IEnumerable<OccCPin> PinGetVirtualPins(OccCPin SuperPin)
        {
            if (SuperPin != null && SuperPin.ParentOrganizer != null)
            {
                if (SuperPin.IsSuperPin)
                {
                    return SuperPin.ParentOrganizer.GetSlavedOccs(SuperPin, RelationType.PinPointConnectionRelation).Cast<OccCPin>().ToList();
                }
                else
                    return new List<OccCPin>();
            }

            return new List<OccCPin>();
        }

        #endregion

        #region Wire

        /// <summary>
        /// Unlike PinGetNodes, this returns null rather than an empty sequence when the wire is not
        /// an organized BaseOccurrence, so callers must check for null.
        /// </summary>
        public static IEnumerable<OccCNode> WireGetNodes(IOccCWire wire)
        {
            BaseOccurrence _Occ = wire as BaseOccurrence;
            if (_Occ == null || _Occ.ParentOrganizer == null)
                return null;
            else
                return _Occ.ParentOrganizer.GetSlavedOccsIs<OccCNode>(_Occ);
        }

        /// <summary>
        /// SingleOrDefault throws when more than one start node is slaved to the wire;
        /// WireGetStartPin uses FirstOrDefault and tolerates that.
        /// </summary>
        public static OccCNodeStart WireGetStartNode(IOccCWire wire)
        {
            BaseOccurrence _Occ = wire as BaseOccurrence;
            if (_Occ == null || _Occ.ParentOrganizer == null)
                return null;
            else
                return _Occ.ParentOrganizer.GetSlavedOccsIs<OccCNodeStart>(_Occ).SingleOrDefault();
        }

        public static OccCNodeEnd WireGetEndNode(IOccCWire wire)
        {
            BaseOccurrence _Occ = wire as BaseOccurrence;
            if (_Occ == null || _Occ.ParentOrganizer == null)
                return null;
            else
                return _Occ.ParentOrganizer.GetSlavedOccsIs<OccCNodeEnd>(_Occ).SingleOrDefault();
        }

        /// <summary>
        /// Goes from the wire to its first slaved start node, then to that node's first
        /// ConnectsManySlaveToMaster master that is a pin. A wire that is not a BaseOccurrence, or
        /// has no start node or pin, yields null.
        /// </summary>
        public static OccCPin WireGetStartPin(IOccCWire Wire)
        {
            if (!(Wire is BaseOccurrence) || (Wire as BaseOccurrence).ParentOrganizer == null)
                return null;

            BaseOccurrence _Occ = Wire as BaseOccurrence;
            var _Organizer = _Occ.ParentOrganizer;

            var _StartNode = _Organizer.GetSlavedOccsIs<OccCNodeStart>(_Occ).FirstOrDefault();
            if (_StartNode != null)
            {
                var _Master = _Organizer.GetMasterOccs(_StartNode, RelationType.ConnectsManySlaveToMaster).FirstOrDefault(Master => Master is OccCPin);

                return _Master as OccCPin;
            }

            return null;
        }

        /// <summary>
        /// Finds the pin connected to the end node of the wire.
        /// </summary>
        /// <param name="Wire"></param>
        /// <returns></returns>
        public static OccCPin WireGetEndPin(IOccCWire Wire)
        {
            if (!(Wire is BaseOccurrence) || (Wire as BaseOccurrence).ParentOrganizer == null)
                return null;

            BaseOccurrence _Occ = Wire as BaseOccurrence;
            var _Organizer = _Occ.ParentOrganizer;

            // Takes the first end node with FirstOrDefault, as WireGetStartPin does, so extra end
            // nodes do not throw here.
            var _EndNode = _Organizer.GetSlavedOccsIs<OccCNodeEnd>(_Occ).FirstOrDefault();
            if (_EndNode != null)
            {
                var _Master = _Organizer.GetMasterOccs(_EndNode, RelationType.ConnectsManySlaveToMaster).FirstOrDefault(Master => Master is OccCPin);

                return _Master as OccCPin;
            }

            return null;
        }

        /// <summary>
        /// The filter accepts OccCCable masters as well as OccCCableElement ones, so
        /// SingleOrDefault throws if both kinds are OwnsMany masters. A cable master that is not an
        /// OccCCableElement comes back as null through the cast.
        /// </summary>
        public static OccCCableElement WireGetParentCableElement(OccCCableWire cableWire)
        {
            if (cableWire == null || cableWire.ParentOrganizer == null)
                return null;
            return cableWire.ParentOrganizer.GetMasterOccs(cableWire, RelationType.OwnsMany).SingleOrDefault(occ => occ is OccCCableElement || occ is OccCCable) as OccCCableElement;
        }

        /// <summary>
        /// Walks the control path's segments in order and uses the first one whose Segment exists
        /// and is not hidden. It returns that segment's first bend point, or the point between its
        /// start and end when it has no bend points. The cast to OccCControlPath throws for a wire
        /// that is not a control path.
        /// </summary>
        public static Point3[] WireGetBOMAnnotationHookUpPoints(IOccCWire wire, out OccCControlPathSegment foundSegment)
        {
            foreach (OccCControlPathSegment _Segment in CpathGetAllControlPathSegments((OccCControlPath)wire))
            {
                // foundSegment is set to each segment as it is visited, so on return it holds the
                // segment that gave the point.
                foundSegment = _Segment;
                if (_Segment != null && _Segment.Segment != null && !_Segment.Segment.Hidden)
                {
                    R2DCControlPathSegment _SegmentRenderable = _Segment.GetRenderable() as R2DCControlPathSegment;

                    if (_SegmentRenderable.BendPoints.Any())
                    {
                        Point2 _BendPoint = _SegmentRenderable.BendPoints.FirstOrDefault();
                        return new Point3[] { _BendPoint.ToPoint3() };
                    }
                    else
                    {
                        Point3 _BetweenPoint = Math2D.GetPointBetween(_SegmentRenderable.StartPoint.ToPoint3(), _SegmentRenderable.EndPoint.ToPoint3());
                        return new Point3[] { _BetweenPoint };
                    }
                }
            }
            // When no segment qualifies, callers get a null segment and an empty array, never a
            // default point.
            foundSegment = null;
            return new Point3[] { };

        }

        /// <summary>
        /// Uses the centers of the first and last control points of the wire's path. With fewer
        /// than two points it asserts and sets both outputs to Point3.Invalid, so callers must test
        /// for that value.
        /// </summary>
        public static void WireGetEndPositions(this IOccCWire wire, out Point3 pt1, out Point3 pt2)
        {
            List<OccCPoint> _Points = wire.AsControlPath.GetPathControlPoints();

            if (_Points.Count < 2)
            {
                RedPillMod.Assert(false, "dev.beta", "Wire has < 2 control points. Posible problems with Wire run list table, raster field");
                pt1 = Point3.Invalid;
                pt2 = Point3.Invalid;
                return;
            }

            OccCPoint _P1 = _Points.First(), _P2 = _Points.Last();
            pt1 = _P1.Center;
            pt2 = _P2.Center;
        }

        /// <summary>
        /// A wire is an interconnector when both ends attach to the same connectable object. For
        /// example, start and end pins on one connector with ID 7 give true. A missing pin, a start
        /// pin with no object, or an end pin with no object (null compared to an ID) gives false.
        /// </summary>
        public static bool WireIsInterconnector(this IOccCWire wire)
        {
            OccCPin _StartPin = wire.StartPin, _EndPin = wire.EndPin;
            if (_StartPin != null && _EndPin != null && _StartPin.ConnectableObject != null)
            { return _StartPin.ConnectableObject.ID == _EndPin.ConnectableObject?.ID; }
            return false;
        }

        /// <summary>
        /// Jumper wires return the point unchanged, and control paths map it to a segment point.
        /// Any other wire returns null.
        /// </summary>
        public static OccCPoint WireTransformPointToSegmentPoint(this IOccCWire wire, OccCPoint point)
        {
            if (wire.IsJumper)
                return point;

            if (wire is OccCControlPath)
                return CpointTranformPointToSegmentPoint(point);

            return null;
        }

        #endregion

        #region ControlPath

        /// <summary>
        /// Returns the node's first master that is a control path, or null.
        /// </summary>
        public static OccCControlPath CnodeGetControlPath(OccCNode cNode)
        {
            if (cNode == null || cNode.ParentOrganizer == null)
                return null;
            return cNode.ParentOrganizer.GetMasterOccsFirstIs<OccCControlPath>(cNode) as OccCControlPath;
        }

        public static OccCPin CnodeGetConnectedPin(OccCNode cNode)
        {
            if (cNode == null || cNode.ParentOrganizer == null)
                return null;
            return cNode.ParentOrganizer.GetMasterOccsFirstIs<OccCPin>(cNode) as OccCPin;
        }


        /// <summary>
        /// SingleOrDefault with the wire filter throws when the node has more than one wire master
        /// under ConnectsManySlaveToMaster.
        /// </summary>
        public static IOccCWire CnodeGetConnectedWire(OccCNode cNode)
        {
            if (cNode == null || cNode.ParentOrganizer == null)
                return null;
            return cNode.ParentOrganizer.GetMasterOccs(cNode, RelationType.ConnectsManySlaveToMaster).SingleOrDefault(Master => Master is IOccCWire) as IOccCWire;
        }

        #endregion

        #region Segment

        /// <summary>
        /// Links a segment to a control path only when both share one organizer and level is not
        /// negative; otherwise it returns false and changes nothing. Without a supplied adapter,
        /// one is made for the segment by the factory. level is passed through as the relation's
        /// level.
        /// </summary>
        public static bool SegmentCreateRelationToCpath(OccCSegment segment, OccCControlPath cPath, int level, BaseAdapter adapter = null)
        {
            if (segment != null && cPath != null && segment.ParentOrganizer != null && segment.ParentOrganizer == cPath.ParentOrganizer && level >= 0)
            {
                if (adapter == null)
                {
                    COccurrenceAdapterFactory _OccurrenceAdapterFactory = new COccurrenceAdapterFactory();
                    adapter = _OccurrenceAdapterFactory.GetAdapter(segment);
                }

                List<RelationAction> _RelationActions = adapter.GetRelationActions(OccCControlPath.ControlPathToSegmentRelType);

                segment.ParentOrganizer.AddOccOccRelation(segment, cPath, OccCControlPath.ControlPathToSegmentRelType, level, _RelationActions);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same checks as SegmentCreateRelationToCpath, except there is no level; a new adapter is
        /// made when none is given.
        /// </summary>
        public static bool SegmentCreateRelationToPoint(OccCSegment segment, OccCPoint cPoint, bool firstPoint, BaseAdapter adapter = null)
        {
            if (segment != null && cPoint != null && segment.ParentOrganizer != null && segment.ParentOrganizer == cPoint.ParentOrganizer)
            {
                if (adapter == null)
                {
                    COccurrenceAdapterFactory _OccurrenceAdapterFactory = new COccurrenceAdapterFactory();
                    adapter = _OccurrenceAdapterFactory.GetAdapter(segment);
                }

                List<RelationAction> _RelationActions = adapter.GetRelationActions(RelationType.SegmentToPoint);

                // The first point takes OccCControlPath.FirstControlPointIndex and the last point
                // the index after it, as OccCSegment.SetControlPoints numbers them.
                segment.ParentOrganizer.AddOccOccRelation(segment, cPoint, RelationType.SegmentToPoint, firstPoint ? OccCControlPath.FirstControlPointIndex : OccCControlPath.FirstControlPointIndex + 1, _RelationActions);

                return true;
            }
            return false;
        }

        /// <summary>
        /// An iterator, so nothing runs until the result is enumerated. It scans every outer
        /// dimension in the organizer and yields those lying between the segment's first and last
        /// points. Missing input, organizer or either point gives an empty sequence.
        /// </summary>
        public static IEnumerable<OccCOuterDimension> SegmentGetDimensions(OccCSegment segment)
        {
            if (segment != null && segment.ParentOrganizer != null)
            {
                FlexBaseOrganizer _Organizer = segment.ParentOrganizer;
                OccCPoint _P1 = segment.FirstPoint, _P2 = segment.LastPoint;
                if (_P1 != null && _P2 != null)
                {
                    foreach (OccCOuterDimension _Dimension in _Organizer.GetOrganizerOccurrencesIs<OccCOuterDimension, OccCOuterDimension>())
                    {
                        if (_Dimension.IsBetweenPoints(_P1, _P2))
                        {
                            yield return _Dimension;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
