/*
 * Commands that insert control points into a control path or a flat cable branch, or take them out
 * again, with undo and redo. The add command first reads the two points around the insertion index
 * and records their existing active dimensions. It then inserts the new point through Redo and
 * adds dimensions over all three points, and its Undo removes the point and restores the old
 * dimensions. The remove command stores the point's index on its cylinder before removing it, so
 * Undo can put it back in the same place. The recordable create command takes a name and a path
 * position from data requests, then inserts the point at that order and branch, using a flat point
 * when the path is a flat cable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using System.Windows.Forms;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command that allows to create control point occurrence
    /// </summary>
    public class CmdD3DPlaceControlPoint : CmdD3DPlaceControlPointBase
    {
        #region Constructor

        /// <summary>
        /// Creates Command for creating control point
        /// </summary>
        /// <param name="workspace"></param>
        public CmdD3DPlaceControlPoint(ProjectCore.FlexDesigner workspace) : base(workspace)
        {
            // These base-class flags are set in the constructor so they are already in place when
            // the base command runs.
            _acceptFlat = true;
            _allowFaceHelper = false;
        }

        /// <summary>
        /// The clone is built from the designer alone, so no placement state carries over from this
        /// instance.
        /// </summary>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DPlaceControlPoint(Designer);
        }

        /// <summary>
        /// The renderable size scales with the path radius: with a ControlPointSizeRatio of 2 and a
        /// pathRadius of 10, the size is 2 * 0.005 * 10 = 0.1.
        /// </summary>
        protected override OccControlPoint CreateOcc(Point3 point, float pathRadius)
        {
            OccControlPoint occ = new OccNonOrientedControlPoint(Designer);
            occ.CreateAttachRenderable(point, Designer.Settings.ControlPointSizeRatio * 0.005f * pathRadius);
            return occ;
        }

        #endregion
    }


    /// <summary>
    /// Inserts a new point of type Tocc, drawn as a Trnd, at a given index on either a control path
    /// cylinder or a flat cable branch. Each constructor sets only one of those two targets, and
    /// every method checks which target is set before acting on it.
    /// </summary>
    public class CmdD3DAddControlPointDynamic<Tocc, Trnd> : BaseCommands.CmdD3DBase<Tocc>
        where Tocc : OccControlPoint, new()
        where Trnd : R3DControlPoint, new()
    {
        /// <summary>
        /// These two fields are set only by the control-path constructor. They stay null when the
        /// command targets a flat cable.
        /// </summary>
        private OccControlPath _pathOcc;
        private R3DPolycylinderBendChecking _pathRnd;
        /// <summary>
        /// These two fields are set only by the flat-cable constructor.
        /// </summary>
        private OccFlatCable _flatCable;
        private string _fBranch;
        private Point3 _pointPos;
        /// <summary>
        /// This is the position in the path's point list where the new point is inserted, so it
        /// becomes the left neighbour's successor.
        /// </summary>
        private int _idx;

        public Tocc CreatedPoint
        {
            get { return Occurrence; }
        }
        public CmdD3DAddControlPointDynamic(FlexBaseOrganizer workspace, OccFlatCable toFCable, string branchId, Point3 pointPosition, int index) : base(workspace)
        {
            _flatCable = toFCable;
            _fBranch = branchId;
            _pointPos = pointPosition;
            _idx = index;
        }
        public CmdD3DAddControlPointDynamic(FlexBaseOrganizer workspace, OccControlPath toPath, R3DPolycylinderBendChecking toCyl, Point3 pointPosition, int index) : base(workspace)
        {
            _pathOcc = toPath;
            _pathRnd = toCyl;
            _pointPos = pointPosition;
            _idx = index;
        }

        public override void Execute()
        {
            base.Execute();

            // The point object is created once here, and later Redo calls reuse the same instance.
            Occurrence = CreatePointOcc(_pointPos, 0.001f);

            OccControlPoint lefCP = null;
            OccControlPoint rigCP = null;
            string cylID = string.Empty;
            IControlPathIndexable ctrlPath = null;

            // This selects the point list and its key, which is the cylinder ID for a control path
            // or the branch ID for a flat cable.
            if (_pathOcc != null)
            {
                ctrlPath = _pathOcc;
                cylID = _pathRnd.ID;
            }
            else if (_flatCable != null)
            {
                ctrlPath = _flatCable;
                cylID = _fBranch;
            }
            // This takes the points just before and at the insertion index, which become the new
            // point's left and right neighbours. For example, with points A, B, C, D, E and an
            // index of 3, Skip(2).Take(2) yields C and D, and the new point goes between them.
            foreach (OccControlPoint cp in ctrlPath.GetControlPoints(cylID).Skip(_idx - 1).Take(2))
            {
                if (lefCP == null)
                {
                    lefCP = cp;
                    continue;
                }

                if (rigCP != null)
                {
                    break;
                }

                rigCP = cp;
            }
            // The dimensions between the two neighbours are saved before the insert, so Undo can
            // bring them back.
            ADimHolder.AddOldAD(lefCP.GetCommonDimensionsWith(rigCP));

            ///////Insert step
            Redo();
            // Redo has already inserted the point at this stage, so the new dimensions are built
            // over left, new and right in their path order.
            if (Designer.ActiveDimensionsEnabled((BaseOccurrence)ctrlPath))
                ADimHolder.AddNewAD(ADimHolder.CreateDimensionsForPoints(new OccControlPoint[] { lefCP, CreatedPoint, rigCP }, ctrlPath as IActiveDimensionable), true);

            Finish();
        }

        /// <summary>
        /// Undo runs the steps of Redo in reverse. It detaches the point from its path, then
        /// removes its graphics and its organizer entry, then restores the saved dimensions.
        /// </summary>
        public override void Undo()
        {
            if (_pathOcc != null)
            {
                _pathOcc.RemoveControlPointAndRelations(CreatedPoint);
            }
            if (_flatCable != null)
            {
                _flatCable.RemoveControlPoint(CreatedPoint as IFlatPoint, false);
            }
            
            // The point is kept rather than disposed, so a later Redo can attach it again.
            CreatedPoint.DetachGraphics();
            _organizer.RemoveOccurrence(CreatedPoint);

            ADimHolder.RestoreOld();
            base.Undo();
        }

        public override void Redo()
        {
            // The point must be in the organizer and have its graphics attached before the path
            // links it in.
            _organizer.AddOccurrence(CreatedPoint);
            CreatedPoint.AttachGraphics();

            if (_pathOcc != null)
            {
                _pathOcc.InsertControlPointAndRelations(_idx, CreatedPoint, _pathRnd);
            }
            if (_flatCable != null)
            {
                _flatCable.InsertControlPointAndRelations(_idx, CreatedPoint as IFlatPoint, _fBranch);
                // After insertion, the flat point is re-oriented using the normal of its own
                // incoming orientation.
                _flatCable.UpdatePointOrientations(CreatedPoint as IFlatPoint, (CreatedPoint as IFlatPoint).OrientationIn.Normal);
            }

            // During Execute, this Redo runs before any new dimensions are recorded. Later redos
            // restore the dimensions that Execute added.
            if (ADimHolder.NewCount > 0)
                ADimHolder.RestoreNew();

            base.Redo();
        }

        public override void Dispose()
        {
            // An undone command leaves the point outside the organizer, so nothing else holds it
            // and it is disposed here.
            if (_unDone)
                CreatedPoint.Dispose();
            base.Dispose();
        }
        private Tocc CreatePointOcc(Point3 coords, float rad)
        {
            Tocc _occ = new Tocc();
            // The renderable is added to the current view's scene and has no parent renderable.
            _occ.AddRenderable(CreatePointRnd(coords, rad, null), _organizer.CurrentView.Scene);
            _occ.ParentOrganizer = _organizer;
            return _occ;
        }
        private Trnd CreatePointRnd(Point3 coords, float rad, IRenderable parent)
        {
            Trnd _pRnd = new Trnd();
            _pRnd.InitControlPoint(coords, rad, _graphicsControl);
            _pRnd.Register();

            // The radius and translation are set after registration, so the initial coordinates
            // are applied again as the renderable's translation.
            _pRnd.Radius = rad;
            if (parent != null) parent.Add(_pRnd);

            _pRnd.Translation = coords.ToVector3();
            return _pRnd;
        }
    }

    /// <summary>
    /// This variant refreshes the graphics control after each Execute, Undo and Redo.
    /// </summary>
    public class CmdD3DAddControlPointDynamicRender<Tocc, Trnd> : CmdD3DAddControlPointDynamic<Tocc, Trnd>
        where Tocc : OccControlPoint, new()
        where Trnd : R3DControlPoint, new()
    {
        public CmdD3DAddControlPointDynamicRender(FlexBaseOrganizer workspace, OccFlatCable toFCable, string branchId, Point3 pointPosition, int index) 
            : base(workspace, toFCable, branchId, pointPosition, index)
        {
        }
        public CmdD3DAddControlPointDynamicRender(FlexBaseOrganizer workspace, OccControlPath toPath, R3DPolycylinderBendChecking toCyl, Point3 pointPosition, int index) 
            : base(workspace, toPath, toCyl, pointPosition, index)
        {
        }

        public override void Execute()
        {
            base.Execute();
            RenderControl();
        }

        public override void Undo()
        {
            base.Undo();
            RenderControl();
        }

        public override void Redo()
        {
            base.Redo();
            RenderControl();
        }
    }
    /// <summary>
    /// Removes one point from a control path. When destroyPoint is set, it also removes the point
    /// from the organizer and detaches its graphics.
    /// </summary>
    public class CmdD3DRemoveControlPointDynamic : BaseCommands.CmdD3DBase<OccControlPoint>
    {
        private OccControlPath _pathOcc;
        private R3DPolycylinderBendChecking _pathRnd;
        private int _idx;
        private bool _destroyCP;

        public CmdD3DRemoveControlPointDynamic(FlexBaseOrganizer workspace, OccControlPath fromPath, OccControlPoint point, bool destroyPoint) : base(workspace, point)
        {
            _pathOcc = fromPath;
            _destroyCP = destroyPoint;
        }

        public override void Execute()
        {
            base.Execute();

            // The cylinder and index are found while the point is still in the path. Redo removes
            // the point, and Undo needs both values to reinsert it.
            _pathRnd = _pathOcc.GetCylinderbyControlPoint(Occurrence);
            // GetCylinderPath maps each point ID to its index on that cylinder.
            _idx = _pathOcc.GetCylinderPath(_pathRnd.ID, true)[Occurrence.ID]; //tady předpokládám vždycky jenom jeden výskyt..

            Redo();
            Finish();
        }

        public override void Undo()
        {
            if (_destroyCP)
            {
                // This re-adds the point to the organizer before reinserting it, which mirrors the
                // reverse order used in Redo.
                _organizer.AddOccurrence(Occurrence);
                Occurrence.AttachGraphics();
            }

            _pathOcc.InsertControlPointAndRelations(_idx, Occurrence, _pathRnd);

            base.Undo();
        }

        public override void Redo()
        {
            //provedu removal
            _pathOcc.RemoveControlPointAndRelations(Occurrence);

            if (_destroyCP)
            {
                Occurrence.DetachGraphics();
                _organizer.RemoveOccurrence(Occurrence);
            }

            base.Redo();
        }
        public override void Dispose()
        {
            // When the command is not undone and the point was destroyed, the point is no longer
            // in the organizer or the path, so it is disposed here.
            if (!_unDone)
            {
                if (_destroyCP)
                    Occurrence.Dispose();
            }
            base.Dispose();
        }
    }
    /// <summary>
    /// This command places a control point with a fixed position and orientation, chosen when it is
    /// constructed rather than picked interactively.
    /// </summary>
    public class CmdD3DPlaceControlPointDynamic : CmdD3DPlaceControlPoint
    {
        private readonly OrientedPoint _position;

        public CmdD3DPlaceControlPointDynamic(FlexDesigner designer, OccFlatCable toFCable, string branchId, Point3 pointPosition, int index, string controlPoint1, string controlPoint2) : base(designer)
        {
            // The first flat-path renderable of the cable is used as the path geometry.
            _fpath = toFCable.GetAllResponsibleRenderables().OfType<R3DFlatPath>().FirstOrDefault();
            _branch = branchId;
            IFlatPoint pre = designer.GetOccurrenceByID(controlPoint1) as IFlatPoint;
            IFlatPoint post = designer.GetOccurrenceByID(controlPoint2) as IFlatPoint;
            OrientedPoint preP = GetOrientedPoint(pre);
            OrientedPoint postP = GetOrientedPoint(post);
            // This gives the relative position of the new point between the two given flat points.
            // It is used to interpolate an orientation between their orientations.
            var place = _fpath.ComputeProjectionCoeficient(preP, postP, pointPosition);
            float connec = 0.0f;
            var interp = OrientedPoint.InterpolateOP(preP, postP, place, ref connec);

            // The point keeps the requested coordinates, but it takes the orientation interpolated
            // from its neighbours.
            this._position = new OrientedPoint(pointPosition, interp.Orientation);
            _index = index;
        }
        public CmdD3DPlaceControlPointDynamic(FlexDesigner designer, OccControlPath toPath, R3DPolycylinderBendChecking toCyl, Point3 pointPosition, int index) : base(designer)
        {
            _pathOcc = toPath;
            _pCylRend = toCyl;
            // A control-path point carries no orientation, so the orientation is marked invalid.
            this._position = new OrientedPoint(pointPosition, Vector3Pair.Invalid);
            _index = index;
        }

        public override void Execute()
        {
            base.Execute();
            PlaceControlPoint(_position);
        }
    }


    /// <summary>
    /// This is a recordable creation command. Data requests fill in the name and the path position,
    /// and PlaceOccurrence then builds the point and inserts it into the chosen path.
    /// </summary>
    public abstract class CmdD3DCreateControlPointBaseR : CmdD3DCreatePlaceOccRecordable
    {
        /// <summary>
        /// This holds the path, branch, insertion order and position from the position request. It
        /// stays null until that request answers.
        /// </summary>
        private CPathPositionData _selOcc;
        private string _occName;
        protected readonly BookmarkList _bookmarks;
        protected CategoryType[] _categories;

        protected CmdD3DCreateControlPointBaseR(FlexBaseOrganizer org, BookmarkList bmk, CategoryType[] categories) : base(org)
        {
            _bookmarks = bmk;
            _categories = categories;
        }

        protected CmdD3DCreateControlPointBaseR()
        {
        }

        /// <summary>
        /// This dimension is reused across redos and is filled in by
        /// ActiveDimension_OnPointInserted through ref.
        /// </summary>
        private OccActiveDimensionControlPath _dimension = null;

        protected override void PlaceOccurrence()
        {
            // Linked parts are set up whether or not a position was selected.
            RelationsContructor.SetupLinkedParts(_org, _occs);
            if (_selOcc != null)
            {
                OccControlPoint ctrlPoint = _occs.Occurrence as OccControlPoint;
                if (ctrlPoint != null)
                {
                    // A flat cable needs a flat point, so the library occurrence is replaced. The
                    // new point uses the cable's width and height and one orientation for both its
                    // in and out directions.
                    OccFlatCable fCable = _selOcc.ControlPath as OccFlatCable;
                    if (fCable != null)
                    {
                        ctrlPoint = CreateFlatOcc(ctrlPoint, _selOcc.PositionAndOrientation.Coordinates,
                            _selOcc.PositionAndOrientation.Orientation, fCable.Width, fCable.Height);

                        _occs.Occurrence.Dispose();
                        _occs.Occurrence = ctrlPoint;
                    }
                    else
                    {
                        // Other paths keep the library point and attach a renderable at the
                        // selected coordinates.
                        ctrlPoint.CreateAttachRenderable(_selOcc.PositionAndOrientation.Coordinates, 0.1f);
                    }

                    if (_occName != null)
                    {
                        ctrlPoint.Name = _occName;
                    }
                    _org.AddOccurrence(ctrlPoint);
                    CreateOccAdditive(ctrlPoint);

                    // The point is inserted at the selected order and branch, and only then are
                    // its radius and the dimension updated. UpdateDimension reads the neighbours
                    // at that order, so the point must already be in place.
                    _selOcc.ControlPath.InsertControlPointAndRelations(_selOcc.Order, ctrlPoint.ID, _selOcc.BranchID);
                    ctrlPoint.UpdateRadius(true);
                    UpdateDimension();

                    RelationsContructor.InheritHarness(_selOcc.ControlPath as BaseOccurrence, _occs);
                }
            }
            // The placed callback runs even when no position was selected.
            OnOccPlaced();
        }
        protected virtual OccControlPoint CreateFlatOcc(OccControlPoint ctrlP, Point3 center, Vector3Pair orientation, float width, float height)
        {
            OccFlatPoint cp = OccFlatPoint.CreateFlatPointOcc((FlexDesigner)_org, center, width, height, ParentRenderable);
            cp.OrientationIn = orientation;
            cp.OrientationOut = orientation;

            // The sorted occurrences container is disposed before the new flat point is returned.
            _occs.Dispose(true);
            return cp;
        }

        /// <summary>
        /// This is a hook that runs after the point joins the organizer and before it is inserted
        /// into the path. By default it does nothing.
        /// </summary>
        protected virtual void CreateOccAdditive(OccControlPoint ctrlP)
        {
        }
        public override void Undo()
        {
            base.Undo();
            if (_selOcc != null)
            {
                OccControlPoint ctrlPoint = _occs.Occurrence as OccControlPoint;
                if (ctrlPoint != null)
                {
                    // The neighbours are read at the point's order before the point is removed.
                    // After removal, those indexes would refer to different points.
                    var res = GetNeigbourPoints(_selOcc.Order, _selOcc.BranchID, _selOcc.ControlPath);
                    CmdD3DPlaceControlPointBase.ActiveDimension_OnPointRemoved(res.Item1, res.Item2, res.Item3, (BaseOccurrence)_selOcc.ControlPath);
                    _selOcc.ControlPath.RemoveControlPointAndRelations(ctrlPoint);
                }
            }
            RenderControl();
        }
        public override void Redo()
        {
            base.Redo();
            if (_selOcc != null)
            {
                OccControlPoint ctrlPoint = _occs.Occurrence as OccControlPoint;
                if (ctrlPoint != null)
                {
                    // The point is reinserted first so the dimension update finds it between its
                    // neighbours.
                    _selOcc.ControlPath.InsertControlPointAndRelations(_selOcc.Order, ctrlPoint.ID, _selOcc.BranchID);
                    UpdateDimension();
                }
            }
            RenderControl();
        }

        protected Tuple<OccControlPoint, OccControlPoint, OccControlPoint> GetNeigbourPoints(int index, string cylID, IControlPathIndexable ctrlPath)
        {
            var cps = ctrlPath.GetControlPoints(cylID);
            // The point itself sits at index, between its neighbours at index-1 and index+1, so
            // index-1 and index+1 must both exist.
            return new Tuple<OccControlPoint, OccControlPoint, OccControlPoint>(cps[index - 1], cps[index], cps[index + 1]);
        }

        /// <summary>
        /// For example, with an Order of 2, the points at indexes 1, 2 and 3 are passed. When a
        /// dimension is produced, it becomes the only dimension stored on the sorted occurrences.
        /// </summary>
        protected void UpdateDimension()
        {
            var res = GetNeigbourPoints(_selOcc.Order, _selOcc.BranchID, _selOcc.ControlPath);
            if (CmdD3DPlaceControlPointBase.ActiveDimension_OnPointInserted(res.Item1, res.Item2, res.Item3, (BaseOccurrence)_selOcc.ControlPath, ref _dimension))
            {
                ((SortedOccurrencesDim)_occs).Dimensions = new List<SortedOccurrences>() { _dimension };
            }
        }

        protected void AddLinkedParts()
        {
            RelationsContructor.SetupLinkedParts(_org, _occs, true);
        }
        /// <summary>
        /// These overrides are left empty, because PlaceOccurrence creates and attaches the
        /// renderables.
        /// </summary>
        protected override void SetupOccurrences()
        {
            //není potřeba
        }
        protected override void LoadGraphics()
        {
        }
        protected override void AttachGraphics()
        {
        }
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new NameRequest(this, "Name", (NameData ver) => { _occName = ver; }, null);


            // Picking a position stores the selection and then establishes the occurrence, which
            // relies on that stored selection.
            yield return new CPathPositionRequest(this, "Position", (CPathPositionData ss) =>
            {
                _selOcc = ss;
                EstablishOccurrence();
            },
            _org)
            { DescriptionLRSKey = CsdOccSel };
        }
        /// <summary>
        /// This hook lets subclasses narrow which occurrences can be picked. The default accepts
        /// every occurrence.
        /// </summary>
        protected virtual bool CanSelect(BaseOccurrence bo)
        {
            return true;
        }

    }
}
