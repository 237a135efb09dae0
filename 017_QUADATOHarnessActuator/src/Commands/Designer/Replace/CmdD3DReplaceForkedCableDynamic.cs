/*
 * Replaces a forked cable in the designer with another cable structure and carries over what was
 * attached to the old one. Each cable is read into a tree of CableLayer objects whose point lists
 * share CablePoint objects through one CablePointDict per cable. LayerMap pairs old layers with
 * new ones by name key, first along the tree and then for leftover wires anywhere in it.
 * TransformStructure copies points, labels and node points from old layers onto their partners,
 * re-types middle points and decides which wire layers become latent. CreateRenderablesAndPoints
 * turns the result into control points, polycylinders and node connections. Redo and Undo swap the
 * old and new occurrence sets in the designer, restore a relation snapshot, and refresh loops,
 * bundles and labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public class CmdD3DReplaceForkedCableDynamic : CmdD3DBaseDynamic
    {
        protected bool _browseForPart = true;
        /// <summary>
        /// Its negation is passed as the last argument of every MoveAttachedParts call in
        /// MoveAttachedPartsRec.
        /// </summary>
        protected bool _showLinkDialog = true;

        private readonly GUIDVer _cableGV;

        /// <summary>
        /// Exchange enumerates each set as plain occurrences, and CableOld and CableNew search each
        /// set for its first OccCableForked.
        /// </summary>
        private SortedOccsCable _occsOld;
        private SortedOccsCable _occsNew;

        /// <summary>
        /// Relation snapshots restored at the end of a swap: _relSnapNew on Redo, _relSnapOld on
        /// Undo.
        /// </summary>
        private Dictionary<BaseOccurrence, RelSnapshot> _relSnapOld;
        private Dictionary<BaseOccurrence, RelSnapshot> _relSnapNew;
        /// <summary>
        /// Bundles are refreshed through CmdD3DRouteBase.UpdateBundles and labels through
        /// UpdateLabels after every swap in either direction.
        /// </summary>
        private List<OccBundle> _bundles;
        private List<OccLabel> _labels;

        public CmdD3DReplaceForkedCableDynamic(FlexDesigner designer, OccCableForked cableOld, GUIDVer cableGV)
            : base(designer, null)
        {
            // The as-cast leaves _occsOld null when the cable's structure is not a
            // SortedOccsCable.
            _occsOld = cableOld.GetStructure() as SortedOccsCable;
            _cableGV = cableGV;
        }

        /// <summary>
        /// Reports the new cable even after Undo; the setter discards its value.
        /// </summary>
        public override BaseOccurrence Occurrence
        {
            get => CableNew;
            set { }
        }

        /// <summary>
        /// First forked cable in the new set, or null when the set holds none.
        /// </summary>
        private OccCableForked CableNew => _occsNew
            .OfType<OccCableForked>()
            .FirstOrDefault();

        private OccCableForked CableOld => _occsOld
            .OfType<OccCableForked>()
            .FirstOrDefault();

        public bool BrowseForPart
        {
            get => _browseForPart;
            set => _browseForPart = value;
        }

        public bool ShowLinkDialog
        {
            get => _showLinkDialog;
            set => _showLinkDialog = value;
        }


        /// <summary>
        /// Base Redo runs first and the swap follows. Loops of the control paths now in the
        /// designer are updated before bundles are refreshed.
        /// </summary>
        public override void Redo()
        {
            base.Redo();

            Exchange(_occsOld, _occsNew, _relSnapNew);
            UpdateLoops(_occsNew);
            CmdD3DRouteBase.UpdateBundles(_bundles);
            UpdateLabels();
        }

        /// <summary>
        /// Mirrors Redo in reverse: the new occurrences leave and the old ones return with their
        /// own snapshot, then bundles are refreshed before loops, and base Undo runs last.
        /// </summary>
        public override void Undo()
        {
            Exchange(_occsNew, _occsOld, _relSnapOld);
            CmdD3DRouteBase.UpdateBundles(_bundles);
            UpdateLoops(_occsOld);
            UpdateLabels();

            base.Undo();
        }

        /// <summary>
        /// The new and old sets are disposed with opposite flags taken from _unDone.
        /// </summary>
        public override void Dispose()
        {
            _occsNew.Dispose(_unDone);
            _occsOld.Dispose(!_unDone);
            _occsNew = null;
            _occsOld = null;

            _occsNew = null;
            _occsOld = null;
            _bundles = null;

            _relSnapNew = null;
            _relSnapOld = null;

            base.Dispose();
        }

        /// <summary>
        /// Calls UpdateLoops(true, true) on every control path in the given set, which callers pass
        /// as the set just added to the designer.
        /// </summary>
        private void UpdateLoops(SortedOccsCable socc)
        {
            foreach (var cp in socc.AllOccurrences.OfType<OccControlPath>())
            {
                cp.UpdateLoops(true, true);
            }
        }

        private void UpdateLabels()
        {
            _labels.ForEach(label => label.Update());
        }

        /// <summary>
        /// Graphics are detached before each removal and attached only after each add. The relation
        /// snapshot is restored last, once every occurrence it may refer to is back in the
        /// designer.
        /// </summary>
        private void Exchange(IEnumerable<BaseOccurrence> occ2rem, IEnumerable<BaseOccurrence> occ2add, Dictionary<BaseOccurrence, RelSnapshot> snap2restore)
        {
            foreach (var bo in occ2rem)
            {
                bo.DetachGraphics();
                Designer.RemoveOccurrence(bo);
            }

            foreach (var ba in occ2add)
            {
                Designer.AddOccurrence(ba);
                ba.AttachGraphics();
            }

            Designer.RestoreRelationSnapshotOcc(snap2restore);
        }

        /// <summary>
        /// For every old layer with a mapped partner, moves the parts attached to its path and to
        /// its control path's start and end nodes onto the partner's counterparts, and returns
        /// everything moved. Unmapped layers, or layers without a path or control path on either
        /// side, add nothing; a null root or map gives an empty list.
        /// </summary>
        private List<BaseOccurrence> MoveAttachedPartsRec(CableStructure cStructOld, LayerMap map)
        {
            if (cStructOld?.Root == null || map == null)
            {
                return new List<BaseOccurrence>();
            }

            return cStructOld.Root
                .GetAllSublayersRecursive(true)
                .SelectMany(l =>
                {
                    if (l?.Path == null
                        || l.ControlPath == null
                        || !map.TryGetValue(l, out var mapped)
                        || mapped?.Path == null
                        || mapped.ControlPath == null)
                    {
                        return Enumerable.Empty<BaseOccurrence>();
                    }

                    var designer = Designer;
                    // Three moves per layer: the path, then the start node, then the end node.
                    return CmdD3DRePlaceBase_Deprecated<BaseOccurrence>.MoveAttachedParts(designer, l.Path, mapped.Path, !_showLinkDialog)
                        .Concat(CmdD3DRePlaceBase_Deprecated<BaseOccurrence>.MoveAttachedParts(designer, l.ControlPath.GetStartNode(), mapped.ControlPath.GetStartNode(), !_showLinkDialog))
                        .Concat(CmdD3DRePlaceBase_Deprecated<BaseOccurrence>.MoveAttachedParts(designer, l.ControlPath.GetEndNode(), mapped.ControlPath.GetEndNode(), !_showLinkDialog));
                })
                .ToList();
        }

        /// <summary>
        /// The order matters: MapPoints needs the finished layer map and fills the new layers'
        /// point lists, MarkPoints re-types those copied points, and MarkLatent tests for the Label
        /// type that MarkPoints assigns.
        /// </summary>
        private LayerMap TransformStructure(CableStructure from, CableStructure to)
        {
            var mapping = new LayerMap(from);
            mapping.MapTo(to);
            MapPoints(from, to, mapping);
            MarkPoints(to);
            MarkLatent(to, mapping);
            return mapping;
        }

        /// <summary>
        /// Creates pooled control points for all points of this layer, stores the non-label ones as
        /// the subpart's control points, builds polycylinders, then recurses. The i-th subpart is
        /// paired with the i-th sublayer, so both trees must list children in the same order. The
        /// pool is shared through the recursion, so a point used by several layers is created once.
        /// </summary>
        private void CreateRenderablesAndPoints(CableLayer cableLayer, SortedOccsCableSubpart sorted, CPPool cpoints)
        {
            IEnumerable<CablePoint> points = cableLayer.Points.Flatten().ToList();
            cpoints.CreateControlPoints(points, ParentRenderable);

            // Label points are never created in the pool, only looked up, so they are kept out of
            // the subpart's own control points.
            sorted.ControlPoints = points
                .Where(cp => cp.PointType != OccCableForked.CablePointType.Label)
                .Select(cp => cpoints.GetPoint(cp).GetStructure())
                .ToList();

            CreatePolycylinders(cableLayer, cpoints);

            var subparts = sorted.Subparts.ToList();
            for (int i = 0; i < subparts.Count; i++)
            {
                CreateRenderablesAndPoints(cableLayer.SubLayers[i], subparts[i], cpoints);
            }
        }

        /// <summary>
        /// Latent layers get no root, no polycylinders and no node connections. Otherwise one
        /// polycylinder is built per point list, each checked with CheckCPLines, and the nodes are
        /// connected afterwards.
        /// </summary>
        private void CreatePolycylinders(CableLayer layer, CPPool cpPool)
        {
            if (layer.ToLatent)
            {
                return;
            }

            layer.ControlPath.CreateRoot(ParentRenderable);
            layer.Points.ForEach(cpl =>
            {
                layer.ControlPath.CreatePolycylinder(cpl.Select(cpPool.GetPoint)).CheckCPLines();
            });

            ConnectNodes(layer, cpPool);
        }

        private void ConnectNodes(CableLayer layer, CPPool cpPool)
        {
            // SortNodes splits the path's nodes into start and end; each is connected to the
            // matching node point, which falls back to the parent layer's point when the layer has
            // none of its own.
            OccWireBase.SortNodes(((IOccCablesSubpart)layer.Path).GetNodes(), out OccNodeStart nodeStart, out OccNodeEnd nodeEnd);
            ConnectNode(nodeStart, layer.NodePointStart, layer.ControlPath, cpPool);
            ConnectNode(nodeEnd, layer.NodePointEnd, layer.ControlPath, cpPool);
        }

        /// <summary>
        /// When the cable point carries a virtual pin, or resolves to a pin, and the control path
        /// is a wire, the node is tied through a wire-pin relation, preferring the virtual pin;
        /// otherwise the node is connected directly to the resolved control point.
        /// </summary>
        private void ConnectNode(OccNode n, CablePoint cp, OccControlPath path, CPPool cpPool)
        {
            var point = cpPool.GetPoint(cp);

            if ((cp.VirtualPin != null || point is IOccPin) && path is IOccWire wire)
            {
                OccWireBase.AddWirePinRelation(Designer, wire, cp.VirtualPin ?? (IOccPin)point, n);
                return;
            }

            OccNode.ConnectToPoint(Designer, n, point);
        }

        /// <summary>
        /// Builds the new-to-old map once and visits new layers parent before children, because
        /// MapLayer reads the parent's node points, which must already be set for that parent.
        /// </summary>
        private void MapPoints(CableStructure from, CableStructure to, LayerMap mapping)
        {
            var backMap = BackMap.FromMapping(mapping);
            to.Root
                .GetAllSublayersRecursive(true)
                .ForEach(cl => MapLayer(cl, mapping, backMap));
        }

        /// <summary>
        /// A new layer with an old partner takes over its labels, node points and point lists,
        /// which are then relinked to the new parent. A new layer without a partner takes its
        /// parent's node points. The root always has a partner, since LayerMap maps root to root,
        /// so the else branch only runs for layers that have a parent.
        /// </summary>
        private void MapLayer(CableLayer layer, LayerMap mapping, BackMap backmap)
        {
            var parent = layer.ParentLayer;

            if (backmap.TryGetValue(layer, out CableLayer oldLayer))
            {
                // Labels on the old control path are switched to the new control path before the
                // label list is copied.
                CmdD3DPlaceBase_Deprecated<BaseOccurrence>.SwitchAttachedParts(Designer, oldLayer.Labels, oldLayer.ControlPath, layer.ControlPath);
                layer.Labels.AddRange(oldLayer.Labels);

                // True when the new parent has no old partner, or when the old parent has no valid
                // mapping; both are read before node points are overwritten.
                bool parentUnmapped = parent != null && (!backmap.TryGetValue(parent, out CableLayer oldParent) || oldParent == null);
                bool oldParentUnmapped = oldLayer.ParentLayer != null && !mapping.HasValidMapping(oldLayer.ParentLayer);

                layer.NodePointStart = oldLayer.NodePointStart;
                layer.NodePointEnd = oldLayer.NodePointEnd;
                // Each point list is copied as a new list, but the CablePoint objects inside are
                // the old structure's objects.
                layer.Points.AddRange(oldLayer.Points.Select(cpl => cpl.ToList()));

                if (parent == null)
                {
                    return;
                }

                // In each copied list the first occurrence of each old parent node point is
                // replaced by the new parent's. For example, a list [A, M, B] with old parent
                // nodes A and B and new parent nodes A2 and B2 becomes [A2, M, B2].
                if (oldLayer.ParentLayer != null)
                {
                    var parentPt1Old = oldLayer.ParentLayer.NodePointStart;
                    var parentPt2Old = oldLayer.ParentLayer.NodePointEnd;
                    var parentPt1New = parent.NodePointStart;
                    var parentPt2New = parent.NodePointEnd;

                    layer.Points.ForEach(pl =>
                    {
                        int idx = pl.IndexOf(parentPt1Old);
                        if (idx >= 0)
                        {
                            pl[idx] = parentPt1New;
                        }

                        idx = pl.IndexOf(parentPt2Old);
                        if (idx >= 0)
                        {
                            pl[idx] = parentPt2New;
                        }
                    });
                }

                // A two-point segment from the layer's node point to the parent's is appended,
                // unless the node point already appears in some list or both have the same key.
                // For example, start S found in no list and parent start P with another key adds
                // the list [S, P].
                if (parentUnmapped | oldParentUnmapped)
                {
                    if (!layer.Points.SelectMany(pl => pl).Contains(layer.NodePointStart)
                        && layer.NodePointStart.Key != parent.NodePointStart.Key)
                    {
                        layer.Points.Add(layer.NodePointStart.ToOneItemArray().Append(parent.NodePointStart).ToList());
                    }

                    if (!layer.Points.SelectMany(pl => pl).Contains(layer.NodePointEnd)
                        && layer.NodePointEnd.Key != parent.NodePointEnd.Key)
                    {
                        layer.Points.Add(layer.NodePointEnd.ToOneItemArray().Append(parent.NodePointEnd).ToList());
                    }
                }
            }
            else
            {
                // The parent's current node points are stored on the layer rather than left to the
                // getter's fallback.
                layer.NodePointStart = parent.NodePointStart;
                layer.NodePointEnd = parent.NodePointEnd;
            }
        }

        private void MarkPoints(CableStructure cable)
        {
            cable.Root
                .GetAllSublayersRecursive(true)
                .ForEach(layer => MarkPoints(layer));
        }

        /// <summary>
        /// Only MiddlePoint entries are re-typed; every other type is left as loaded.
        /// </summary>
        private void MarkPoints(CableLayer layer)
        {
            layer.Points
                .SelectMany(cpl => cpl)
                .Where(cp => cp.PointType == OccCableForked.CablePointType.MiddlePoint)
                .ForEach(cp => MarkPoint(layer, cp));
        }

        /// <summary>
        /// A middle point whose occurrence is a label becomes a Label point; otherwise
        /// GetCablePointType decides, given a test that compares this point with the start and end
        /// node points of the layer's non-wire sublayers. A re-typed point is no longer
        /// MiddlePoint, so a point shared by several layers is typed by the first layer that
        /// reaches it.
        /// </summary>
        private void MarkPoint(CableLayer layer, CablePoint point)
        {
            if (point.PointType != OccCableForked.CablePointType.MiddlePoint)
            {
                return;
            }

            var occ = Designer.GetOccurrenceByID(point.Key);
            if (occ is OccLabel)
            {
                point.PointType = OccCableForked.CablePointType.Label;
                return;
            }

            point.PointType = OccCableForked.GetCablePointType(occ, cp => layer.SubLayers
                .WhereNot(sl => sl.IsWire)
                .Any(sl => sl.NodePointEnd == point || sl.NodePointStart == point));
        }

        /// <summary>
        /// Marks as latent each wire or latent-wire layer that is new or whose old partner was
        /// latent, unless both of its parent's node points are labels. For example, a new wire
        /// whose parent starts at a label and ends at an end point becomes latent; one whose parent
        /// starts and ends at labels does not.
        /// </summary>
        private void MarkLatent(CableStructure to, LayerMap mapping)
        {
            var backMap = BackMap.FromMapping(mapping);

            to.Root
                .GetAllSublayersRecursive(true)
                .Where(cl => cl.Path is OccWire || cl.Path is OccLatentWire)
                .Where(cl => !backMap.ContainsKey(cl) || backMap[cl].ToLatent)
                .Where(cl => cl.ParentLayer.NodePointStart.PointType != OccCableForked.CablePointType.Label
                    || cl.ParentLayer.NodePointEnd.PointType != OccCableForked.CablePointType.Label)
                .ForEach(cl => cl.ToLatent = true);
        }

        /// <summary>
        /// One CablePointDict is shared by the whole load, so an occurrence reached from several
        /// layers yields the same CablePoint object, which the reference comparisons in MapLayer
        /// and MarkPoint depend on. Old and new structures have separate dictionaries, so points
        /// are compared across them by Key.
        /// </summary>
        private class CableStructure
        {
            public CableLayer Root { get; private set; }

            /// <summary>
            /// A shared point appears once for each list that holds it.
            /// </summary>
            public IEnumerable<CablePoint> GetCablePoints()
                => Root
                    .GetAllSublayersRecursive(true)
                    .SelectMany(layer => layer.Points.Flatten());

            public CableStructure(OccCableForked cable)
            {
                Root = LoadLayer(cable.GetTopCableEntity() as IOccCablesSubpart, new CablePointDict());
            }

            /// <summary>
            /// For a control path, adds one point list per cylinder in indexer order, plus its
            /// parent bundles that are not cable subparts and its child labels. Then it sets the
            /// start and end node points, and last it loads the subparts recursively, linking each
            /// back to this layer.
            /// </summary>
            private static CableLayer LoadLayer(IOccCablesSubpart layer, CablePointDict cpDict)
            {
                var cl = new CableLayer((BaseOccurrence)layer);
                var cpath = layer as OccControlPath;

                if (cpath != null)
                {
                    var idxer = cpath?.Indexer;
                    idxer.GetCylinders().ForEach(cylID =>
                    {
                        cl.Points.Add(idxer.GetPointsOfCyl(cylID, false)
                                .Select(cpID => GetPointOccurrence(cpID, cpath))
                                .Select(cpDict.GetPoint)
                                .ToList());
                    });

                    cl.Bundles.AddRange(OccControlPath.GetForRouting_RelationPath(cpath)
                        .GetParentIBundles<IOccBundle>()
                        .Where(b => !(b is IOccCablesSubpart)));

                    cl.Labels.AddRange(cpath.Children.OfType<OccLabel>());
                }

                layer.GetNodes().ForEach(n =>
                {
                    if (n is OccNodeStart)
                    {
                        // The node's connected control point is used, else its connected pin; if
                        // neither exists GetPoint returns null and the layer falls back to its
                        // parent's point. Any node that is not a start node is treated as the end
                        // node.
                        cl.NodePointStart = cpDict.GetPoint(n.GetConnectedCPoint() ?? (BaseOccurrence)n.GetConnectedPin(false));
                    }
                    else
                    {
                        cl.NodePointEnd = cpDict.GetPoint(n.GetConnectedCPoint() ?? (BaseOccurrence)n.GetConnectedPin(false));
                    }
                });

                layer.GetSubparts(false).ForEach(subpart =>
                {
                    var sl = LoadLayer(subpart, cpDict);
                    sl.ParentLayer = cl;
                    cl.SubLayers.Add(sl);
                });

                return cl;
            }

            /// <summary>
            /// If the occurrence carries virtual pins, the first one slaved to this control path is
            /// returned instead, so each path resolves to its own pin; otherwise the occurrence
            /// itself is returned.
            /// </summary>
            private static BaseOccurrence GetPointOccurrence(string cpID, OccControlPath cpath)
            {
                var targetPoint = cpath.ParentOrganizer.GetOccurrenceByID(cpID);
                BaseOccurrence virtualPin = null;

                var vpDict = cpath
                    .ParentOrganizer
                    .GetSlavedOccsIs<OccVirtualPin>(cpath)
                    .ToLookup(vp => vp);

                if (targetPoint is IVirtualPinCarrier vpc)
                {
                    virtualPin = vpc.GetVirtualPins()
                        .FirstOrDefault(vpDict.Contains);
                }

                return virtualPin ?? targetPoint;
            }
        }

        /// <summary>
        /// One node of the cable tree: a path occurrence with its point lists, one per
        /// polycylinder, its labels, bundles, sublayers and node points.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
        private class CableLayer : IDebuggerDisplayable
        {
            public string Name { get; private set; }

            public List<List<CablePoint>> Points { get; private set; }

            public List<OccLabel> Labels { get; private set; }

            public List<IOccBundle> Bundles { get; private set; }

            public List<CableLayer> SubLayers { get; private set; }

            public BaseOccurrence Path { get; set; }

            public OccControlPath ControlPath => Path as OccControlPath;

            public bool ToLatent { get; set; }

            public bool IsWire { get; private set; }

            public CableLayer ParentLayer { get; set; }

            /// <summary>
            /// Own node points; when unset, the public properties return the parent's, recursively
            /// up to the root.
            /// </summary>
            private CablePoint _nps;
            private CablePoint _npe;

            public CablePoint NodePointStart
            {
                get => _nps ?? ParentLayer?.NodePointStart;
                set => _nps = value;
            }

            public CablePoint NodePointEnd
            {
                get => _npe ?? ParentLayer?.NodePointEnd;
                set => _npe = value;
            }

            public CableLayer(BaseOccurrence path)
            {
                Path = path;
                Name = path.Name;
                // IsWire is fixed here and stays true for wire layers even if ToLatent changes
                // later.
                ToLatent = path is OccLatentWire;
                IsWire = ToLatent || (path is OccWire);
                Points = new List<List<CablePoint>>();
                Labels = new List<OccLabel>();
                Bundles = new List<IOccBundle>();
                SubLayers = new List<CableLayer>();
            }

            /// <summary>
            /// Depth-first with each parent before its children; with false only this layer itself
            /// is left out.
            /// </summary>
            public IEnumerable<CableLayer> GetAllSublayersRecursive(bool prependSelf = false)
            {
                IEnumerable<CableLayer> all = SubLayers.SelectMany(sl => sl.GetAllSublayersRecursive(true));
                if (prependSelf)
                {
                    all = all.Prepend(this);
                }
                return all;
            }

            public string DebuggerDisplay => "{0} ({1})".FormatMe(Name, SubLayers.Count);
        }

        /// <summary>
        /// Keyed by the source occurrence's ID, which can differ from the CablePoint's Key when a
        /// virtual pin is redirected to another pin. A null source gives null and is not stored.
        /// </summary>
        private class CablePointDict : Dictionary<string, CablePoint>
        {
            public CablePoint GetPoint(BaseOccurrence sourcePoint)
            {
                CablePoint cp = null;

                if (sourcePoint != null && !TryGetValue(sourcePoint.ID, out cp))
                {
                    cp = new CablePoint(sourcePoint);
                    Add(sourcePoint.ID, cp);
                }

                return cp;
            }
        }

        [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
        private class CablePoint : IDebuggerDisplayable
        {
            public Point3 Coordinates { get; private set; }

            public string Key { get; private set; }

            public OccCableForked.CablePointType PointType { get; set; }

            public OccVirtualPin VirtualPin { get; private set; }

            public IList<BaseOccConstraint> ConstraintAsSlave { get; private set; }

            public IList<BaseOccConstraint> ConstraintAsMaster { get; private set; }

            /// <summary>
            /// For a virtual pin, key and coordinates come from its connection pin, else its meta
            /// pin if that is a control point, else the pin itself, while VirtualPin keeps the
            /// original. Coordinates are Point3.Invalid when the resolved occurrence is not a
            /// control point.
            /// </summary>
            public CablePoint(BaseOccurrence controlPoint)
            {
                Key = controlPoint.ID;
                VirtualPin = controlPoint as OccVirtualPin;
                if (VirtualPin != null)
                {
                    controlPoint = VirtualPin.ConnectionPin
                        ?? VirtualPin.MetaPin as OccControlPoint
                        ?? controlPoint;
                    Key = controlPoint.ID;
                }
                Coordinates = controlPoint as OccControlPoint is OccControlPoint cpt
                    ? cpt.Center
                    : Point3.Invalid;
                // Both constraint lists are copied into arrays at construction, so later changes
                // on the occurrence do not show here.
                ConstraintAsMaster = controlPoint.ConstraintsAsMaster.Select(rel => rel.GetObject()).OfType<BaseOccConstraint>().ToArray();
                ConstraintAsSlave = controlPoint.ConstraintsAsSlave.Select(rel => rel.GetObject()).OfType<BaseOccConstraint>().ToArray();
            }

            public static implicit operator Point3(CablePoint cp) => cp.Coordinates;

            public string DebuggerDisplay => "[{0}] {1} ({2}) [{3}]".FormatMe(Key, PointType, VirtualPin, Coordinates);
        }

        /// <summary>
        /// Maps CablePoint keys to the control point occurrences created for the new cable.
        /// </summary>
        private class CPPool : Dictionary<string, OccControlPoint>
        {
            private readonly FlexBaseOrganizer _org;

            public CPPool(FlexBaseOrganizer org)
            {
                _org = org;
            }

            public CPPool(FlexBaseOrganizer org, IDictionary<string, OccControlPoint> dict)
                : base(dict)
            {
                _org = org;
            }

            /// <summary>
            /// Distinct compares by reference, and points whose key is already pooled are skipped.
            /// Points whose type yields no new occurrence are not added, so GetPoint later resolves
            /// them through the organizer.
            /// </summary>
            public void CreateControlPoints(IEnumerable<CablePoint> cpoints, IRenderable parent)
            {
                cpoints = cpoints
                    .Distinct()
                    .Where(cp => !ContainsKey(cp.Key))
                    .ToList();
                cpoints.ForEach(cp =>
                {
                    var cpOcc = CreateControlPoint(cp, parent);
                    if (cpOcc != null)
                    {
                        Add(cp.Key, cpOcc);
                    }
                });
            }

            /// <summary>
            /// Label points always bypass the pool. An organizer lookup turns a virtual pin into
            /// its connection pin, else its meta pin if that is a control point; any other
            /// occurrence that is not a control point gives null. Lookup results are not added to
            /// the pool.
            /// </summary>
            public OccControlPoint GetPoint(CablePoint cp)
            {
                if (cp.PointType == OccCableForked.CablePointType.Label
                    || !TryGetValue(cp.Key, out OccControlPoint pt))
                {
                    var p = _org.GetOccurrenceByID(cp.Key);
                    pt = (p as OccVirtualPin) is OccVirtualPin vp
                        ? vp.ConnectionPin ?? vp.MetaPin as OccControlPoint
                        : p as OccControlPoint;
                }
                return pt;
            }

            /// <summary>
            /// Middle, end and multi-layer points get new occurrences at the point's coordinates
            /// with size 0.01 and an invalid colour; any other type returns null.
            /// </summary>
            private OccControlPoint CreateControlPoint(CablePoint cp, IRenderable parent)
            {
                var color = FlexColor.Invalid;
                var designer = _org as FlexDesigner;

                switch (cp.PointType)
                {
                    case OccCableForked.CablePointType.MiddlePoint:
                        return OccControlPoint.CreatePointOcc<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(designer, cp.Coordinates, 0.01F, color, parent);

                    case OccCableForked.CablePointType.EndPoint:
                        return OccControlPoint.CreatePointOcc<OccEndPoint, R3DEndPoint>(designer, cp.Coordinates, 0.01F, color, parent);

                    case OccCableForked.CablePointType.MultiLayer:
                        return OccControlPoint.CreatePointOcc<OccMultiLayerEndPoint, R3DEndPoint>(designer, cp.Coordinates, 0.01F, color, parent);

                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Every old layer starts as a key with a null value, so unmapped layers remain as null
        /// entries rather than missing keys.
        /// </summary>
        private class LayerMap : Dictionary<CableLayer, CableLayer>
        {
            private CableStructure _from;

            public LayerMap(CableStructure cableFrom)
                : base(cableFrom.Root.GetAllSublayersRecursive(true).ToDictionary(sl => sl, sl => (CableLayer)null))
            {
                _from = cableFrom;
            }

            public bool HasValidMapping(CableLayer layer)
            {
                return layer != null && TryGetValue(layer, out var mapped) && (mapped != null);
            }

            /// <summary>
            /// Root goes to root, then the tree is matched level by level; old wire layers still
            /// unmapped afterwards are matched by name against wire layers anywhere in the new
            /// tree.
            /// </summary>
            public void MapTo(CableStructure cableTo)
            {
                this[_from.Root] = cableTo.Root;
                MapLayer(_from.Root);
                MapByName(_from.Root
                    .GetAllSublayersRecursive(true)
                    .Where(cl => this[cl] == null && cl.Path is IOccWire), cableTo.Root
                    .GetAllSublayersRecursive(true)
                    .Where(cl => cl.Path is IOccWire));
            }

            /// <summary>
            /// Children are matched among the target's children by name key, taking the first
            /// candidate that CanMap allows. A child mapped to null stops the descent, so its whole
            /// subtree is left for MapByName. The old layer's bundles are appended to the target's.
            /// </summary>
            private void MapLayer(CableLayer fromLayer)
            {
                if (!TryGetValue(fromLayer, out CableLayer mtarget) || mtarget == null)
                {
                    return;
                }

                mtarget.Bundles.AddRange(fromLayer.Bundles);

                var toDict = mtarget.SubLayers
                    .ToLookup(sl => CmdD3DReplaceForkedCable.GetStringKey(sl.Name));
                foreach (var sl in fromLayer.SubLayers)
                {
                    this[sl] = toDict[CmdD3DReplaceForkedCable.GetStringKey(sl.Name)].FirstOrDefault(cl => CanMap(sl, cl));
                    MapLayer(sl);
                }
            }

            /// <summary>
            /// Unlike MapLayer, a match here replaces the target's bundles with the old layer's
            /// instead of appending them.
            /// </summary>
            private void MapByName(IEnumerable<CableLayer> fromLayers, IEnumerable<CableLayer> toLayers)
            {
                var toDict = toLayers.ToLookup(sl => CmdD3DReplaceForkedCable.GetStringKey(sl.Name));
                foreach (var sl in fromLayers)
                {
                    this[sl] = toDict[CmdD3DReplaceForkedCable.GetStringKey(sl.Name)].FirstOrDefault(cl => CanMap(sl, cl));
                    if (this[sl] != null)
                    {
                        this[sl].Bundles.Clear();
                        this[sl].Bundles.AddRange(sl.Bundles);
                    }
                }
            }

            /// <summary>
            /// A wire maps only onto a wire and any other layer onto anything, and a target already
            /// in use is refused, which keeps the mapping one-to-one.
            /// </summary>
            private bool CanMap(CableLayer from, CableLayer to)
                => ((!(from.Path is IOccWire)) || (to.Path is IOccWire))
                    && (!Values.Contains(to));
        }

        /// <summary>
        /// Inverse of a LayerMap without its null entries; because CanMap refuses reused targets,
        /// no two old layers share a new layer, so each key is added once.
        /// </summary>
        private class BackMap : Dictionary<CableLayer, CableLayer>
        {
            public static BackMap FromMapping(LayerMap mapping)
            {
                var backmap = new BackMap();
                backmap.AddRange(mapping
                    .Where(kvp => kvp.Value != null)
                    .Select(kvp => new KeyValuePair<CableLayer, CableLayer>(kvp.Value, kvp.Key)));
                return backmap;
            }
        }
    }
}
