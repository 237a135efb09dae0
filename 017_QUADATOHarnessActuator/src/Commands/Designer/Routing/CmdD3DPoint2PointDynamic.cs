/*
 * Replaces one control point with another on every control path or flat cable that holds it.
 * Execute gathers the paths or flats holding the source point, snapshots its relations and
 * optionally moves the destination point onto the source. It then calls Redo, which rewires the
 * paths, flats and dimensions to the destination point and deletes the source point. Undo reverses
 * these steps in the opposite order. The _srcPoint, _destPoint, _paths, _flats and _dims fields
 * are filled in Execute and then shared by Redo, Undo and SwapPointsOnPaths, so Execute must run
 * before either of them.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DPoint2PointDynamic : CmdD3DBase<OccControlPoint>
    {
        /// <summary>
        /// Point being replaced and then deleted.
        /// </summary>
        private OccControlPoint _srcPoint;
        private OccControlPoint _destPoint;
        /// <summary>
        /// Only one of _paths and _flats gets filled, chosen by whether the source point is an
        /// IFlatPoint.
        /// </summary>
        private List<OccControlPath> _paths;
        private List<OccFlatCable> _flats;
        private bool _moveDestPoint;
        /// <summary>
        /// Relation snapshot of the source point taken in Execute and restored in Undo.
        /// </summary>
        private Dictionary<BaseOccurrence, RelSnapshot> _drs;
        /// <summary>
        /// Transform commands in the order they ran; Undo walks them backwards.
        /// </summary>
        private List<CmdD3DTransform> _transCmds;
        private IEnumerable<OccActiveDimensionControlPath> _dims;
        private CmdDeleteOcc _deleteCmd;
        private IEnumerable<CmdOccSwapInRelationBase> _moveConstraints;

        /// <summary>
        /// Resolves both point names through FindInstance and then uses the occurrence-based
        /// constructor.
        /// </summary>
        public CmdD3DPoint2PointDynamic(FlexDesigner workspace, string srcPoint, string destPoint) : this(workspace, SelfControler<BaseOccurrence>.FindInstance(srcPoint), SelfControler<BaseOccurrence>.FindInstance(destPoint))
        {

        }

        public CmdD3DPoint2PointDynamic(FlexDesigner workspace, BaseOccurrence srcPoint, BaseOccurrence destPoint) : base(workspace)
        {
            SetSourceDestination(srcPoint, destPoint);
            Init();
        }

        public CmdD3DPoint2PointDynamic(FlexDesigner workspace) : base(workspace)
        {
            Init();
        }

        private void Init()
        {
            _paths = new List<OccControlPath>();
            _flats = new List<OccFlatCable>();
        }

        /// <summary>
        /// Read only inside Execute, so it must be set before Execute runs to move the destination
        /// point onto the source.
        /// </summary>
        public bool TranlateDestPoint
        {
            get { return _moveDestPoint; }
            set { _moveDestPoint = value; }
        }

        public override void Execute()
        {
            base.Execute();
            _transCmds = new List<CmdD3DTransform>();
            // Flat points are looked up in the flat cables' indexers, and other points in the
            // control paths that reference them.
            if (_srcPoint is IFlatPoint)
            {
                foreach (var flat in _organizer.GetMasterOccsIs<OccFlatCable, OccFlatCable>(_srcPoint))
                {
                    if (flat.Indexer.ContainsPoint(_srcPoint.ID))
                        _flats.Add(flat);
                }
            }
            else
            {
                foreach (var path in _organizer.GetMasterOccsIs<OccControlPath, OccControlPath>(_srcPoint))
                {
                    if (path.HasControlPoint(_srcPoint.ID))
                        _paths.Add(path);
                }
            }
            _drs = _organizer.CreateRelationSnaphotOcc1Level(_srcPoint);
            if (_moveDestPoint)
            {
                Core.Commands.Recordable.Recorder.Serializer.Input destPart;

                // Computes the source center minus the destination center with its current
                // translation removed. For example, source (10,0,0), destination (4,0,0) and
                // translation (1,0,0) give (10,0,0) - (3,0,0) = (7,0,0).
                Vector3 trns = _srcPoint.Center.ToVector3();
                trns -= _destPoint.Center.ToVector3() - _destPoint.Translation;

                OccPointLeadingPart leadingPoint;
                // When both points are flat points, the destination gets a full transform built
                // from the source's path point and in-orientation rather than a plain translation.
                if (_destPoint.ObjectIs<IFlatPoint>() && _srcPoint.ObjectIs<IFlatPoint>())
                {
                    Point3 srcPoint = ((IFlatPoint)_srcPoint).PathPoint;
                    Vector3Pair srcOrientation = ((IFlatPoint)_srcPoint).OrientationIn;

                    Matrix4Transform mtrn = new Matrix4Transform(OccInLineSuperPin.ComputeTransform((IFlatPoint)_destPoint, srcPoint, srcOrientation));

                    _transCmds.Add(new CmdD3DTransform(_organizer, _destPoint, mtrn, false, false, true));
                    _transCmds[_transCmds.Count - 1].Execute();
                }
                else if (!_destPoint.IsAssemblySubpart())
                {
                    _transCmds.Add(new CmdD3DTransform(_organizer, _destPoint, trns, Core.Commands.Interfaces.TransformTypeDesigner.Translation, false, false, true));
                    _transCmds[_transCmds.Count - 1].Execute();
                }
                else
                {
                    // For an assembly subpart the whole master assembly moves. Each slaved
                    // BaseGraphOccWsp gets its translation minus (dest - src). With destination
                    // (4,0,0) and source (10,0,0) the offset is (-6,0,0), so a part at (1,0,0)
                    // gets (7,0,0).
                    BaseOccurrence destAss = _destPoint.GetMasterAssembly();
                    Vector3 dstTrns = _destPoint.Center.ToVector3() - _srcPoint.Center.ToVector3();
                    foreach (BaseOccurrence sl in destAss.ParentOrganizer.GetSlavedOccs(destAss, Core.RelationType.AssemblySubpart))
                    {
                        if (sl is BaseGraphOccWsp)
                        {
                            Vector3 tr = ((sl) as BaseGraphOccWsp).Translation - dstTrns;
                            _transCmds.Add(new CmdD3DTransform(_organizer, (sl) as BaseGraphOccWsp, tr, Core.Commands.Interfaces.TransformTypeDesigner.Translation, false, false, true));
                            _transCmds[_transCmds.Count - 1].Execute();
                        }
                    }
                }
                // A leading-part point hands its leading part to the relation swap; any other
                // point takes part itself.
                if ((leadingPoint = _destPoint as OccPointLeadingPart) != null)
                {
                    destPart = leadingPoint.LeadingPart;
                }
                else
                {
                    destPart = _destPoint;
                }
                // One slave command per constraint relation of the source, each swapping the
                // source for destPart as master. ToList makes the commands once, so Redo and Undo
                // work on the same instances.
                _moveConstraints = _srcPoint.ConstraintsRelations.Select(rel => rel.GetObject() as BaseOccurrence)
                                                                 .Select(cstr => new CmdOccSwapMasterInRelation(_organizer)
                                                                                                           .WithInput(_srcPoint)
                                                                                                           .WithInput(cstr)
                                                                                                           .WithInput(destPart).AsSlaveCommand())
                                                                .ToList();
            }
            _dims = _srcPoint.GetAssociatedDimensions().OfType<OccActiveDimensionControlPath>().Evaluate();
            // Clearing _unDone before Redo keeps the transforms that just ran from being redone a
            // second time.
            _unDone = false;
            Redo();
            Finish();
        }

        public override void Redo()
        {
            // Transforms are redone only after an Undo, because on the first pass Execute has
            // already run them.
            if (_transCmds != null && _unDone)
            {
                foreach (CmdD3DTransform cm in _transCmds)
                {
                    cm.Redo();
                }
            }
            // The source is swapped out of paths and flats before it is deleted, so the delete
            // runs when nothing routes through it any more.
            SwapPointsOnPaths(_srcPoint, _destPoint);
            // The first pass executes the constraint swaps and creates the delete command. Later
            // passes redo those same commands.
            if (_deleteCmd == null)
            {
                _moveConstraints.ExecuteAll();
                _deleteCmd = new CmdDeleteOcc(_organizer, _srcPoint, false);
                _deleteCmd.Execute();
            }
            else
            {
                _moveConstraints.RedoAll();
                _deleteCmd.Redo();
            }
            // Start and end vectors and dimensions are recomputed after the points change.
            foreach (OccControlPath path in _paths)
            {
                path.SetStartEndVectors(true);
                path.UpdateDimensions();
            }
            base.Redo();
        }

        public override void Undo()
        {
            // Steps run in reverse of Redo: restore the deleted point, undo the constraint swaps,
            // swap the points back, then restore the relation snapshot.
            _deleteCmd.Undo();
            _moveConstraints.UndoAll();
            SwapPointsOnPaths(_destPoint, _srcPoint);
            _organizer.RestoreRelationSnapshotOcc(_drs, _organizer);
            _destPoint.UpdateRadius(true);
            if (_transCmds != null)
            {
                // Transforms are undone last-first, the reverse of how they were applied.
                for (int i = _transCmds.Count - 1; i >= 0; i--)
                {
                    _transCmds[i].Undo();
                }
            }
            foreach (OccControlPath path in _paths)
            {
                path.SetStartEndVectors(true);
                path.UpdateDimensions();
            }
            base.Undo();
        }

        public override void Dispose()
        {
            // The source point is disposed only while the command stands done, that is, while the
            // point is deleted from the model.
            if (!_unDone)
                _srcPoint.Dispose();
            if (_deleteCmd != null)
                _deleteCmd.Dispose();
            base.Dispose();
        }

        public void SetSourceDestination(BaseOccurrence srcPoint, BaseOccurrence destPoint)
        {
            // The as casts leave a field null when the occurrence is not an OccControlPoint.
            _srcPoint = srcPoint as OccControlPoint;
            _destPoint = destPoint as OccControlPoint;
        }
        private void SwapPointsOnPaths(OccControlPoint src, OccControlPoint dst)
        {
            // Refreshes the cached radius of the point being removed before its relations are
            // taken off.
            src.UpdateCachedIRad();
            foreach (var path in _paths)
            {
                // Each pair returned for the removed point gives the key and value that reinsert
                // dst.ID at the same place with the same relation data.
                foreach(var x in path.RemoveControlPointAndRelations(src))
                {
                    path.InsertControlPointAndRelations(x.Value,dst.ID, x.Key); 
                }
                CmdD3DRouteBase.UpdateBundle(path as IOccBundle);
            }
            foreach (OccFlatCable flt in _flats)
            {
                // Each flat cylinder that uses the point first drops the old point and then gets
                // the new point ID inserted at that entry's key.
                foreach (var x in flt.Indexer.GetCylsOfPoint(src.ID, true))
                {
                    flt.RemoveControlPoint(src as IFlatPoint, false);
                    flt.InsertControlPointAndRelations(x.Value, dst.ID, x.Key); 
                }
            }
            // Active dimensions attached to the source at Execute time are reassigned. Undo calls
            // this method with the arguments reversed, so it serves both directions.
            _dims.ForEach(adim => adim.SwapAsignedControlPoint(src, dst, true));
        }
    }
}
