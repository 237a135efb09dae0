/*
 * Splits one control path (a bundle or a wire) at one of its control points into two new paths, as
 * an undoable command. Execute first snapshots the relations of the source path and the split
 * point. PrepareLists then divides the path's control points, bend cylinders and master bundles
 * into a first and a second half around that point. If requested, a nested CmdD3DConvertPoint
 * converts the split point, and SplitBundle builds the two new paths and moves items and relations
 * onto them. Undo and Redo move the same stored objects back and forth and restore the before or
 * after snapshot. _disposeSrcPath tracks which side is out of the workspace, so Dispose frees only
 * that side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DSplitBundleDynamic : BasePointCommand
    {
        private FlexBaseOrganizer _workspace;
        /// <summary>
        /// _pathSrc is the path being split; Execute removes it from the workspace but keeps it
        /// here for Undo. _pathDst1 takes the points up to and including the split point in source
        /// order, and _pathDst2 takes the points from the split point on.
        /// </summary>
        private OccControlPath _pathSrc, _pathDst1, _pathDst2;
        /// <summary>
        /// Kept as an ID and looked up through FindInstance on each use, so lookups after the
        /// conversion resolve to whatever occurrence is then registered under it; Execute relies on
        /// this when it remaps the lists.
        /// </summary>
        private string _splitPtID;
        /// <summary>
        /// True after Execute or Redo, when the source path is out of the workspace; false after
        /// Undo, when the created objects are out. Dispose uses it to decide which side to free.
        /// </summary>
        private bool _disposeSrcPath;
        /// <summary>
        /// _before holds the relations of the source path and the split point taken before any
        /// change and is restored by Undo. _after holds those of the two new paths and the split
        /// point and is restored by Redo.
        /// </summary>
        private Dictionary<BaseOccurrence, RelSnapshot> _before = null;
        private Dictionary<BaseOccurrence, RelSnapshot> _after = null;
        private bool _createNewCP = false;
        /// <summary>
        /// Filled by Execute with the two new paths and, for a wire split at a special component,
        /// the two new pin nodes; Undo removes them, Redo re-adds them and Dispose frees them when
        /// they are not in use.
        /// </summary>
        private List<BaseOccurrence> _dynamicCreatedObjects = null; //topology, cyl, etc.
        /// <summary>
        /// Stays null unless _createNewCP is set; its Undo, Redo and Dispose are driven from this
        /// command's own.
        /// </summary>
        private CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint> _convCmd = null;

        /// <summary>
        /// Slot 0 is the source cylinder that holds the split point, and slots 1 and 2 are the
        /// polycylinders built for each half. Dispose clears slot 0 or slots 1 and 2, matching the
        /// side it frees.
        /// </summary>
        private R3DPolycylinderBendChecking[] _editedCyls = new R3DPolycylinderBendChecking[3] { null, null, null };
        /// <summary>
        /// _cpl_1d and _cpl_2d hold each half's points that lie on the split cylinder and feed
        /// CreatePolycylinder. _cpl_1r and _cpl_2r hold each half's remaining points, which
        /// FillInOcc inserts into the new path's index.
        /// </summary>
        private List<OccControlPoint> _cpl_1r = null;
        private List<OccControlPoint> _cpl_1d = null;
        private List<OccControlPoint> _cpl_2r = null;
        private List<OccControlPoint> _cpl_2d = null;

        /// <summary>
        /// Bend cylinders reached from each half's points, excluding the split cylinder, moved as
        /// special renderables between the source and the halves.
        /// </summary>
        private List<R3DPolycylinderBendChecking> _rl1 = null;
        private List<R3DPolycylinderBendChecking> _rl2 = null;

        /// <summary>
        /// Bundles that master each half's points; FillInOcc relates them to the new path as
        /// OccRelation masters.
        /// </summary>
        private List<IOccBundle> _bl1 = null;
        private List<IOccBundle> _bl2 = null;

        /// <summary>
        /// Leaves the path and the split point unset, so SetAffectedOccurrences must be called
        /// before Execute.
        /// </summary>
        public CmdD3DSplitBundleDynamic(FlexBaseOrganizer workspace, bool createSplitPoint)
            : base(workspace.CurrentView, null)
        {
            _workspace = workspace;
            _createNewCP = createSplitPoint;
            _dynamicCreatedObjects = new List<BaseOccurrence>();
        }

        /// <summary>
        /// Defaults to converting the split point.
        /// </summary>
        public CmdD3DSplitBundleDynamic(FlexBaseOrganizer workspace, OccControlPoint splitPoint, OccControlPath cPath)
            : this(workspace, splitPoint.ID, cPath, true) { }

        public CmdD3DSplitBundleDynamic(FlexBaseOrganizer workspace, OccControlPoint splitPoint, OccControlPath cPath, bool createSplitPoint)
            : this(workspace, splitPoint.ID, cPath, createSplitPoint) { }

        public CmdD3DSplitBundleDynamic(FlexBaseOrganizer workspace, string splitPointID, OccControlPath cPath, bool createSplitPoint)
            : base(workspace.CurrentView, null)
        {
            _workspace = workspace;
            _createNewCP = createSplitPoint;
            _dynamicCreatedObjects = new List<BaseOccurrence>();
            this.SetAffectedOccurrences(splitPointID, cPath);
        }

        /// <summary>
        /// Returns the conversion's PointTarget when a conversion ran, and otherwise the point
        /// currently registered under the split ID.
        /// </summary>
        public OccControlPoint CretatedControlPoint
        {
            get {
                if (_convCmd == null)
                {
                    return SelfControler<BaseOccurrence>.FindInstance(_splitPtID) as OccControlPoint;
                }
                return _convCmd.PointTarget;
            }
        }

        /// <summary>
        /// Resolved on every read, so after a conversion it yields the occurrence now registered
        /// under the ID.
        /// </summary>
        public OccControlPoint SplitPoint{ get { return SelfControler<BaseOccurrence>.FindInstance(_splitPtID) as OccControlPoint; }}
        
        public string PointID { get { return _splitPtID; } }
        
        public OccControlPath NewPath1 { get { return _pathDst1; }}
        
        public OccControlPath NewPath2 { get { return _pathDst2; }}

        /// <summary>
        /// The order of steps matters. The before snapshot is taken before anything changes, and
        /// PrepareLists reads the original points. The conversion runs before SplitBundle so that
        /// the new cylinders use the converted point, and the after snapshot is taken only once the
        /// relations are rebuilt.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            _before = _workspace.CreateRelationSnaphotOcc(_pathSrc, new Dictionary<BaseOccurrence, RelSnapshot>(), _workspace);
            // Passing _before back in merges the split point's relations into the same dictionary.
            _before = _workspace.CreateRelationSnaphotOcc(SelfControler<BaseOccurrence>.FindInstance(_splitPtID), _before, _workspace);
            this.PrepareLists(_pathSrc, _splitPtID, 
                out _cpl_1r, out _cpl_2r, out _cpl_1d, out _cpl_2d, 
                out _rl1, out _rl2,
                out _bl1, out _bl2);
            if (_createNewCP)
            {
                _convCmd = new CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint>(_workspace as FlexDesigner, _splitPtID, true, false);
                _convCmd.Execute();
                // Only _cpl_1d and _cpl_2d are remapped. Any entry with the converted-from ID is
                // swapped for the occurrence now registered under _splitPtID, so the new
                // polycylinders are built on the converted point.
                _cpl_1d = _cpl_1d.ConvertAll<OccControlPoint>(delegate(OccControlPoint cp)
                {
                    if (cp.ID == _convCmd.PointFrom.ID)
                    {
                        return SelfControler<BaseOccurrence>.FindInstance(_splitPtID) as OccControlPoint;
                    }
                    else
                    {
                        return cp;
                    }
                });
                _cpl_2d = _cpl_2d.ConvertAll<OccControlPoint>(delegate(OccControlPoint cp)
                {
                    if (cp.ID == _convCmd.PointFrom.ID)
                    {
                        return SelfControler<BaseOccurrence>.FindInstance(_splitPtID) as OccControlPoint;
                    }
                    else
                    {
                        return cp;
                    }
                });
            }

            this.SplitBundle(_pathSrc, out _pathDst1, out _pathDst2, _splitPtID);
            _dynamicCreatedObjects.Add(_pathDst1);
            _dynamicCreatedObjects.Add(_pathDst2);
            
            // A fresh dictionary is used, so _after shares no entries with _before.
            _after = _workspace.CreateRelationSnaphotOcc(_pathDst1, new Dictionary<BaseOccurrence, RelSnapshot>(), _workspace);
            _after = _workspace.CreateRelationSnaphotOcc(_pathDst2, _after, _workspace);
            _after = _workspace.CreateRelationSnaphotOcc(SelfControler<BaseOccurrence>.FindInstance(_splitPtID), _after, _workspace);

            this.Finish();
        }

        /// <summary>
        /// Reverses Redo: the source path is re-added with its graphics, its bends are taken back
        /// from the halves, and the created objects are detached and removed. Then the conversion
        /// is undone and _before is restored. The restore comes after the conversion's Undo, so the
        /// relations are applied with the original point back in place.
        /// </summary>
        public override void Undo()
        {
            base.Undo();
            _workspace.AddOccurrence(_pathSrc);
            _pathSrc.AttachGraphics(null);

            foreach (R3DPolycylinderBendChecking br in _rl1)
            {
                _pathDst1.RemoveSpecialRenderable(br);
                _pathSrc.AddSpecialRenderable(br);
            }

            foreach (R3DPolycylinderBendChecking br in _rl2)
            {
                _pathDst2.RemoveSpecialRenderable(br);
                _pathSrc.AddSpecialRenderable(br);
            }

            foreach (BaseOccurrence bo in _dynamicCreatedObjects)
            {
                bo.DetachGraphics();
                _workspace.RemoveOccurrence(bo);
            }
            if (_convCmd != null)
            {
                _convCmd.Undo();
            }
            _workspace.RestoreRelationSnapshotOcc(_before, _workspace);
            // Recomputes the source position and the dimensions from the pre-conversion point, but
            // only when a conversion ran.
            if (_pathSrc != null && _convCmd != null && _convCmd.PointFrom != null)
            {
                _pathSrc.UpdatePositionFromCP(_convCmd.PointFrom, OrientedPoint.Invalid);
                OccActiveDimensionControlPath.UpdateDimensions(_convCmd.PointFrom);
            }
            if (_pathSrc != null)
            {
                _pathSrc.UpdateDimensions(null);
            }
            // The created objects are now out of the workspace, so Dispose frees them instead of
            // the source.
            _disposeSrcPath = false;
        }

        /// <summary>
        /// Replays the state left by Execute without recomputing anything: it uses the stored
        /// objects, lists and _after snapshot, then refreshes the dimensions on both new paths.
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            foreach (BaseOccurrence bo in _dynamicCreatedObjects)
            {
                _workspace.AddOccurrence(bo);
                bo.AttachGraphics(null);
            }
            foreach (R3DPolycylinderBendChecking br in _rl1)
            {
                _pathSrc.RemoveSpecialRenderable(br);
                _pathDst1.AddSpecialRenderable(br);
            }

            foreach (R3DPolycylinderBendChecking br in _rl2)
            {
                _pathSrc.RemoveSpecialRenderable(br);
                _pathDst2.AddSpecialRenderable(br);
            }

            _pathSrc.DetachGraphics();
            _workspace.RemoveOccurrence(_pathSrc);
            if (_convCmd != null)
            {
                _convCmd.Redo();
            }
            _workspace.RestoreRelationSnapshotOcc(_after, _workspace);
            if (_convCmd != null && _convCmd.PointTarget != null)
            {
                OccActiveDimensionControlPath.UpdateDimensions(_convCmd.PointTarget);
            }
            if(_pathDst1 != null)
            {
                _pathDst1.UpdateDimensions(null);
            }

            if (_pathDst2 != null)
            {
                _pathDst2.UpdateDimensions(null);
            }
            _disposeSrcPath = true;
        }

        /// <summary>
        /// Example: after Execute or Redo the flag is true, so only the source path is disposed and
        /// slot 0 cleared. After Undo it is false, so each created object is removed and disposed
        /// and slots 1 and 2 cleared. The nested conversion is disposed in either case, and nulling
        /// _workspace leaves the command unusable afterwards.
        /// </summary>
        public override void Dispose()
        {
            if (_disposeSrcPath)
            {
                _pathSrc.Dispose();
                _editedCyls[0] = null;
            }
            else
            {
                foreach (BaseOccurrence bo in _dynamicCreatedObjects)
                {
                    _workspace.RemoveOccurrence(bo);
                    bo.Dispose();
                }

                _editedCyls[1] = null;
                _editedCyls[2] = null;
            }
            if (_convCmd != null)
            {
                _convCmd.Dispose();
            }
            _workspace = null;
            base.Dispose();
        }

        public override object Clone()
        {
            // Only the inputs are carried over, so the clone has no lists or snapshots until it
            // runs Execute itself.
            return new CmdD3DSplitBundleDynamic(_workspace, _splitPtID, _pathSrc, _createNewCP);
        }

        /// <summary>
        /// Prunes _after of occurrences and relations that no longer exist in the workspace, so a
        /// later Redo does not restore links to removed objects.
        /// </summary>
        public void FixAfter()
        {
            Fix(_after);
        }

        public void SetAffectedOccurrences(string splitPointId, OccControlPath cPath)
        {
            _pathSrc = cPath;
            _splitPtID = splitPointId;
        }

        /// <summary>
        /// A null dictionary is left untouched. Keys are collected first and removed after the
        /// loop, because a Dictionary cannot be modified while its Keys are being enumerated.
        /// </summary>
        private void Fix(Dictionary<BaseOccurrence, RelSnapshot> dict)
        {
            if (dict == null)
            {
                return;
            }
            var ocsToRemove = new List<BaseOccurrence>();
            foreach (BaseOccurrence bo in dict.Keys)
            {
                if (_workspace.GetOccurrenceByID(bo.ID) == null)
                {
                    ocsToRemove.Add(bo);
                    continue;
                }
                RemoveInvalidRelations(dict[bo].Masters);
                RemoveInvalidRelations(dict[bo].Slaves);
            }

            foreach (BaseOccurrence bo in ocsToRemove)
            {
                dict.Remove(bo);
            }

            // A relation counts as invalid when the workspace has no occurrence with the
            // relation's ID.
            void RemoveInvalidRelations(IList<IRelation> relations)
            {

                // Iterates backwards so that RemoveAt does not shift entries that have not been
                // visited yet.
                for (int i = relations.Count - 1; i >= 0; --i)
                {
                    IRelation r = relations[i];
                    if (_workspace.GetOccurrenceByID(r.ID) == null)
                    {
                        relations.RemoveAt(i);
                    }
                }
            }
        }

        private void SplitBundle(OccControlPath path2split, out OccControlPath pathPart1, out OccControlPath pathPart2, string splitPointID)
        {
            // The color is captured before the source is removed, and the split point is resolved
            // by ID after any conversion.
            var originalColor = path2split.Color;
            var splitPoint = SelfControler<BaseOccurrence>.FindInstance(splitPointID) as OccControlPoint;
            
            // Each half starts as a CreateCopy of the source with a generated name, is rooted
            // under ParentRenderable and is added to the workspace before anything is related to
            // it.
            pathPart1 = path2split.CreateCopy();
            pathPart1.Name = _workspace.OccurrenceFactory.GenerateOccName(pathPart1);
            pathPart2 = path2split.CreateCopy();
            pathPart2.Name = _workspace.OccurrenceFactory.GenerateOccName(pathPart2);
            pathPart1.CreateRoot(ParentRenderable);
            pathPart2.CreateRoot(ParentRenderable);
            _workspace.AddOccurrence(pathPart1);
            _workspace.AddOccurrence(pathPart2);

            RelationsContructor.InheritGroupRelations(path2split, pathPart1, pathPart2);

            // The off-split-cylinder points, bends and bundles go to each half. The split cylinder
            // itself is replaced by one new polycylinder per half, built from that half's points
            // on it.
            this.FillInOcc(pathPart1, path2split, _cpl_1r, _rl1, _bl1);
            this.FillInOcc(pathPart2, path2split, _cpl_2r, _rl2, _bl2);

            _editedCyls[1] = pathPart1.CreatePolycylinder(_cpl_1d);
            _editedCyls[1].CheckCPLines();
            _editedCyls[2] = pathPart2.CreatePolycylinder(_cpl_2d);
            _editedCyls[2].CheckCPLines();


            // Non-OccRelation master relations of the source are copied to both halves with the
            // same type, order, actions and visibility. OccRelation masters (bundles) were already
            // assigned per half by FillInOcc.
            foreach (IRelation r in _workspace.GetMasterRelationsOcc(path2split.ID, false))
            {
                if (r.Type != RelationType.OccRelation)
                {
                    _workspace.AddOccOccRelation(r.GetObject() as BaseOccurrence, pathPart1, r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
                    _workspace.AddOccOccRelation(r.GetObject() as BaseOccurrence, pathPart2, r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
                }
            }

            foreach (IRelation r in _workspace.GetSlaveRelationsOcc(path2split.ID, false))
            {
                bool addToFirst = true, addToSecond = true;
                // These slave relations are not carried over to either half: FillInOcc gives each half
                // its own control points, and a wire split below gets its own nodes and pins.
                if (r.Type == RelationType.Node || r.Type == RelationType.Pin || r.Type == RelationType.ControlPoint)
                {
                    continue;
                }
                if (r.Type == RelationType.PATH_DIMENSION)
                {
                    var dim = r.GetObject() as OccActiveDimensionControlPath;
                    if (dim == null)
                    {
                        continue;
                    }
                    // A dimension goes to the first half only when both its end points are on the
                    // first half; otherwise it goes to the second, so each
                    // dimension ends up on exactly one half.
                    addToFirst = (_cpl_1d.Contains(dim.StartPoint) || _cpl_1r.Contains(dim.StartPoint))
                        && (_cpl_1d.Contains(dim.EndPoint) || _cpl_1r.Contains(dim.EndPoint));
                    addToSecond = !addToFirst;
                }
                // Boundary distance checks are kept on the first half only.
                if (r.Type == RelationType.BoundaryDistanceChecking)
                {
                    addToSecond = false;
                }
                if(addToFirst)
                { 
                    _workspace.AddOccOccRelation(pathPart1, r.GetObject() as BaseOccurrence, r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
                }

                if (addToSecond)
                {
                    _workspace.AddOccOccRelation(pathPart2, r.GetObject() as BaseOccurrence, r.Type, r.Order, r.RelationSupportedActions, r.TreeViewVisible);
                }
            }

            // A wire split at a special component becomes two wires that both attach to that
            // component as a pin. First, every relation between the component and the source or
            // either half is removed.
            if (splitPoint is OccSpecialComponentBase && path2split is OccWire)
            {
                _workspace.RemoveOccRelations(path2split, splitPoint);
                _workspace.RemoveOccRelations(pathPart1, splitPoint);
                _workspace.RemoveOccRelations(pathPart2, splitPoint);

                var list = new List<OccNode>();
                var pcp1 = (path2split as OccWire).OuterPoint1;
                var pcp2 = (path2split as OccWire).OuterPoint2;
                // Makes pcp1 the outer point that lies on the first half: if OuterPoint1 is in
                // neither first-half list, the two outer points are swapped.
                if (!_cpl_1d.Contains(pcp1) && !_cpl_1r.Contains(pcp1))
                {
                    var tmp = pcp2;
                    pcp2 = pcp1;
                    pcp1 = tmp;
                }
                // list[0] is the existing node at the first half's outer end, list[1] and list[2]
                // are new nodes at the split, and list[3] is the existing node at the second
                // half's outer end.
                list.Add(OccNode.GetNode(path2split, pcp1));
                // When list[0] is a start node, the first half's new node is an end node and the
                // second half's is a start node; otherwise the kinds are reversed.
                if (list[0] is OccNodeStart)
                {
                    list.Add(new OccNodeEnd(_workspace));
                    list[1].Name = LRS.Instance["Studio", "occEndNode", "occEndNode"];
                    list.Add(new OccNodeStart(_workspace));
                    list[2].Name = LRS.Instance["Studio", "occStartNode", "occStartNode"];
                }
                else
                {
                    list.Add(new OccNodeStart(_workspace));
                    list[1].Name = LRS.Instance["Studio", "occStartNode", "occStartNode"];
                    list.Add(new OccNodeEnd(_workspace));
                    list[2].Name = LRS.Instance["Studio", "occEndNode", "occEndNode"];
                }
                list.Add(OccNode.GetNode(path2split, pcp2));
                // Both new nodes are typed as pins and tracked in _dynamicCreatedObjects, so Undo,
                // Redo and Dispose handle them with the paths.
                list[1].Type = OCC_TYPE.wPIN;
                list[2].Type = OCC_TYPE.wPIN;
                _workspace.AddOccurrence(list[1]);
                _dynamicCreatedObjects.Add(list[1]);
                _workspace.AddOccurrence(list[2]);
                _dynamicCreatedObjects.Add(list[2]);

                // Nodes 0 and 1 go to the first half, and nodes 2 and 3 to the second.
                OccNode.AddWireNodeRelation((FlexDesigner)_workspace, list[0], pathPart1);
                OccNode.AddWireNodeRelation((FlexDesigner)_workspace, list[1], pathPart1);
                OccNode.AddWireNodeRelation((FlexDesigner)_workspace, list[2], pathPart2);
                OccNode.AddWireNodeRelation((FlexDesigner)_workspace, list[3], pathPart2);

                // Both halves attach to the split component at their new nodes. Each outer node is
                // reattached to its connected control point if that point is a pin, and otherwise
                // to GetConnectedPin(false).
                OccWireBase.AddWirePinRelation(_workspace, (IOccWire)pathPart1, (IOccPin)splitPoint, list[1]);
                OccWireBase.AddWirePinRelation(_workspace, (IOccWire)pathPart2, (IOccPin)splitPoint, list[2]);
                if (list[0].GetConnectedCPoint() is IOccPin)
                {
                    OccWireBase.AddWirePinRelation(_workspace, (IOccWire)pathPart1, list[0].GetConnectedCPoint() as IOccPin, list[0]);
                }
                else
                {
                    OccWireBase.AddWirePinRelation(_workspace, (IOccWire)pathPart1, list[0].GetConnectedPin(false), list[0]);
                }

                if (list[3].GetConnectedCPoint() is IOccPin)
                {
                    OccWireBase.AddWirePinRelation(_workspace, (IOccWire)pathPart2, list[3].GetConnectedCPoint() as IOccPin, list[3]);
                }
                else
                {
                    OccWireBase.AddWirePinRelation(_workspace, (IOccWire)pathPart2, list[3].GetConnectedPin(false), list[3]);
                }
            }

            // The source loses all its relations and leaves the workspace, but it stays referenced
            // in _pathSrc for Undo.
            _workspace.RemoveOccMasterRelations(path2split);
            _workspace.RemoveOccSlaveRelations(path2split);
            path2split.DetachGraphics();
            _workspace.RemoveOccurrence(path2split);
            // For non-wire halves, a bundle half gets the source bundle's material, and any other
            // half gets the color captured at the start.
            if (!pathPart1.ObjectIs<IOccWire>())
            {
                if (pathPart1 is OccBundle && path2split is OccBundle)
                {
                    (path2split as OccBundle).CopyMaterialTo(pathPart1 as OccBundle);
                }
                else
                {
                    pathPart1.Color = originalColor;
                }

                if (pathPart2 is OccBundle && path2split is OccBundle)
                {
                    (path2split as OccBundle).CopyMaterialTo(pathPart2 as OccBundle);
                }
                else
                {
                    pathPart2.Color = originalColor;
                }
            }
            // Only pathPart1 is type-tested; pathPart2 is cast to the same type.
            if (pathPart1 is OccBundle)
            {
                (pathPart1 as OccBundle).UpdateSurface(true);
                (pathPart2 as OccBundle).UpdateSurface(true);
            }

            // Start and end vectors are taken from the new polycylinders built above.
            pathPart1.SetStartEndVectors(_editedCyls[1].ID);
            pathPart2.SetStartEndVectors(_editedCyls[2].ID);
            _disposeSrcPath = true;
        }

        /// <summary>
        /// Example: for points A, B, S, C, D split at S, cpl_1 becomes A, B, S and cpl_2 becomes S,
        /// C, D. Each is then divided into the points on the split cylinder and the rest. The
        /// switch to the second-half bend and bundle lists happens before S's own lookups, so S's
        /// bends and bundles count for the second half.
        /// </summary>
        private void PrepareLists(OccControlPath path2split, string splitPointID,
            out List<OccControlPoint> cpl_1r,
            out List<OccControlPoint> cpl_2r,
            out List<OccControlPoint> cpl_1d,
            out List<OccControlPoint> cpl_2d,
            out List<R3DPolycylinderBendChecking> rl1,
            out List<R3DPolycylinderBendChecking> rl2,
            out List<IOccBundle> bl1,
            out List<IOccBundle> bl2)
        {
            OccControlPoint splitPoint = SelfControler<BaseOccurrence>.FindInstance(splitPointID) as OccControlPoint;
            _editedCyls[0] = null;
            var cpl = new List<OccControlPoint>();
            foreach (string cpid in path2split.GetAllControlPoints())
            {
                cpl.Add(SelfControler<BaseOccurrence>.FindInstance(cpid) as OccControlPoint);
            }

            var cpl_1 = new List<OccControlPoint>();
            var cpl_2 = new List<OccControlPoint>();
            var cplCurrent = cpl_1;
            bl1 = new List<IOccBundle>();
            bl2 = new List<IOccBundle>();
            var bl = bl1;
            var blocc = new List<string>();
            rl1 = new List<R3DPolycylinderBendChecking>();
            rl2 = new List<R3DPolycylinderBendChecking>();
            var rl = rl1;

            for (int i = 0; i < cpl.Count; ++i)
            {
                if (cpl[i].ID == splitPointID)
                {
                    cpl_1.Add(splitPoint);
                    cplCurrent = cpl_2;

                    cpl_2.Add(splitPoint);
                    bl = bl2;
                    // Clearing blocc at the switch lets a bundle already recorded for the first
                    // half be recorded again for the second. A bundle that spans the split
                    // therefore masters both halves.
                    blocc.Clear();
                    rl = rl2;
                }
                else
                {
                    cplCurrent.Add(cpl[i]);
                }

                // A végponthoz tartozó hajlítások és alapobjektumok lekérése
                IOccBundle mworkable = this.GetMaster(path2split, cpl[i], blocc);
                R3DPolycylinderBendChecking bend = this.GetCylinder(path2split, cpl[i]);
                // blocc keeps each bundle from being added twice within one half.
                if (mworkable != null && !blocc.Contains((mworkable as BaseOccurrence).ID))
                {
                    bl.Add(mworkable);
                    blocc.Add((mworkable as BaseOccurrence).ID);
                }
                if (!rl.Contains(bend) && bend != null)
                {
                    rl.Add(bend);
                }

                // Follows a chain of bundles through the real end points of each one, trying ourcp
                // first and then otheroccp. GetMaster skips IDs already in blocc, and each bundle
                // found is added to it, so the loop ends once no new bundle is reachable.
                while (mworkable != null)
                {
                    OccOrientedControlPoint ourcp, otheroccp;
                    mworkable.GetRealEndPoints(out ourcp, out otheroccp);
                    mworkable = this.GetMaster(path2split, ourcp, blocc);
                    if (mworkable == null)
                    {
                        mworkable = this.GetMaster(path2split, otheroccp, blocc);
                    }

                    if (mworkable != null && !blocc.Contains((mworkable as BaseOccurrence).ID))
                    {
                        bl.Add(mworkable);
                        blocc.Add((mworkable as BaseOccurrence).ID);
                    }
                }
            }
            // The split cylinder is dropped from both bend lists because the two new polycylinders
            // replace it.
            _editedCyls[0] = path2split.GetCylinderbyControlPoint(splitPointID);
            if (rl1.Contains(_editedCyls[0]))
            {
                rl1.Remove(_editedCyls[0]);
            }
            if (rl2.Contains(_editedCyls[0]))
            {
                rl2.Remove(_editedCyls[0]);
            }

            // docc holds the split cylinder's points; membership in it decides whether a point
            // goes to a d list or an r list.
            var docc = path2split.GetControlPoints(_editedCyls[0].ID);
            cpl_1r = new List<OccControlPoint>();
            cpl_2r = new List<OccControlPoint>();
            cpl_1d = new List<OccControlPoint>();
            cpl_2d = new List<OccControlPoint>();
            foreach (OccControlPoint cpoint in cpl_1)
            {
                if (docc.Contains(cpoint))
                {
                    cpl_1d.Add(cpoint);
                }
                else
                {
                    cpl_1r.Add(cpoint);
                }
            }

            foreach (OccControlPoint cpoint in cpl_2)
            {
                if (docc.Contains(cpoint))
                {
                    cpl_2d.Add(cpoint);
                }
                else
                {
                    cpl_2r.Add(cpoint);
                }
            }
        }

        /// <summary>
        /// For each point, the first pair from the source index's GetCylsOfPoint gives the key and
        /// position used to insert the point into the destination index. If no pair exists, the
        /// value stays -1 and only the control point relation is added. Bends are then moved from
        /// source to destination, and each bundle is related as an OccRelation master with
        /// BundleWire actions.
        /// </summary>
        private void FillInOcc(OccControlPath occDest, OccControlPath occSource, List<OccControlPoint> cps, IEnumerable<R3DPolycylinderBendChecking> pCyls, List<IOccBundle> bundles)
        {
            if (cps != null)
            {
                foreach (OccControlPoint op in cps)
                {
                    KeyValuePair<string, int> kp = new KeyValuePair<string, int>("", -1);
                    foreach (KeyValuePair<string, int> ks in occSource.Indexer.GetCylsOfPoint(op.ID, true))
                    {
                        kp = ks;
                        break;
                    }
                    if (kp.Value >= 0)
                    {
                        occDest.Indexer.InsertControlPoint(kp.Value, op.ID, kp.Key, false);
                    }
                    occDest.AddControlPointRelationOnly(op);
                }
            }

            if (pCyls != null)
            {
                foreach (R3DPolycylinderBendChecking br in pCyls)
                {
                    occSource.RemoveSpecialRenderable(br);
                    occDest.AddSpecialRenderable(br);
                }
            }

            if (bundles != null)
            {
                foreach (IOccBundle ioc in bundles)
                {
                    _workspace.AddOccOccRelation(ioc as BaseOccurrence, occDest, RelationType.OccRelation, 0, RelationActionDefaults.BundleWire, true);
                }
            }
        }

        private R3DPolycylinderBendChecking GetCylinder(OccControlPath owner, OccControlPoint controlPoint)
        {
            return owner.GetCylinderbyControlPoint(controlPoint);
        }

        /// <summary>
        /// The candidates are the point's master bundles, plus the bundles slaved to any
        /// OccLeadingPart master. The first candidate that is also a bundle master of the owner and
        /// whose ID is not in skipIDs is returned, or null when none qualifies.
        /// </summary>
        private IOccBundle GetMaster(OccControlPath owner, OccControlPoint controlPoint, IEnumerable<string> skipIDs)
        {
            // skipIDs is copied into a new list before the search.
            var skips = new List<string>(skipIDs);
            var ownerMasters = _workspace.GetMasterOccsIs<IOccBundle, IOccBundle>(owner);
            var objects = new List<IOccBundle>();
            foreach (BaseOccurrence bo in _workspace.GetMasterOccs(controlPoint))
            {
                if (bo is IOccBundle)
                {
                    objects.Add(bo as IOccBundle);
                }
                else if (bo is OccLeadingPart)
                {
                    objects.AddRange(_workspace.GetSlavedOccsIs<IOccBundle, IOccBundle>(bo));
                }
            }
            // Hogy kiszűrjük az [IOccWorkable Package] típusokat
            foreach (IOccBundle work in objects)
            {
                if (ownerMasters.Contains(work) && !skips.Contains((work as BaseOccurrence).ID))
                {
                    return work;
                }
            }
            return null;
        }
    }
}
