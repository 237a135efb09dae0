/*
 * An abstract interactive command that inserts a new control point into an existing control path
 * or flat cable, or places a free point when derived types allow it. Execute hides the whole-path
 * display and registers highlighting, and each left click drives a stage machine: stage 0 picks a
 * spot or a base control point, stage 1 picks the segment next to that point, and stage 2 accepts
 * a click or a typed distance. GetPosition or HandleLengthInput fill the shared fields _pCylRend,
 * _fpath, _branch, _index and _pathOcc. PlaceControlPoint then creates the occurrence, snapshots
 * its relations and calls Redo, which does the real insertion and splits active dimensions before
 * Finish. Undo removes the point again, and Break and Finish restore the saved display setting.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer
{
    #region Using directives
    
    using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
    using QUADATO.Harness.Actuator.Operators.Designer;
    using QUADATO.Harness.Actuator.Operators.Lib3D;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Core.Utils;
    using HA = QUADATO.Harness;
    using CA = QUADATO.Harness.Common;
    using QUADATO.Harness.Graphics;
    using QUADATO.Harness.Graphics.Renderables.Lib3D;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Workdesk;
    using QUADATO.Harness.Graphics.Selection;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Interpolation.Flat;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
    using QUADATO.Harness.ProjectCore.Organization.Support;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    #endregion 

    /// <summary>
    /// Summary description for CmdD3DPlaceControlPointBase
    /// </summary>
    public abstract class CmdD3DPlaceControlPointBase
        : CmdD3DBaseWithOpAction
    {
    #region Fields
        
        /// <summary>
        /// Active dimension made when an insertion splits an existing dimension; it is passed by
        /// ref so the first Redo creates it and later Redos only set it up again.
        /// </summary>
        private OccActiveDimensionControlPath _aDim = null;        
        /// <summary>
        /// Three slots around the insertion: [0] is the path point before the new one, [1] is the
        /// new point (CreatedPoint) and [2] is the path point after it. Slots 0 and 2 are filled
        /// only when the point goes onto a cylinder or flat path.
        /// </summary>
        private readonly OccControlPoint[] _cp = new OccControlPoint[3];
        
        /// <summary>
        /// If the new point is placed on existing line, this field contains graphical reference to this line.
        /// </summary>
        protected R3DPolycylinderBendChecking _pCylRend = null;
        /// <summary>
        /// Flat path renderable when the new point goes onto a flat cable branch; it is null when
        /// inserting on a cylinder or placing a free point.
        /// </summary>
        protected R3DFlatPath _fpath = null;
        /// <summary>
        /// The path occurrence that receives the new point; it stays null for a free point, and
        /// then Redo and Undo skip the insertion and removal.
        /// </summary>
        protected BaseOccurrence _pathOcc = null;
        /// <summary>
        /// Relations of the created occurrences captured once before the first Redo, so every Redo
        /// can restore them before inserting the point again.
        /// </summary>
        protected Dictionary<BaseOccurrence, RelSnapshot> _snapshot = null;

        /// <summary>
        /// If the new point is placed on existing line, this field contains 'index' of the control point, before that the new point will be placed.
        /// </summary>
        protected int _index = -1;
        /// <summary>
        /// Branch ID of the flat cable being edited; GetPosition clears it and sets it from the
        /// operator.
        /// </summary>
        protected string _branch = string.Empty;
        
        /// <summary>
        /// Saved user setting about showing whole path.
        /// </summary>
        private bool _showFP = false;

        /// <summary>
        /// True if adding new free control point (not on existing path) is allowed.
        /// </summary>
        protected bool _freePoint = false;

        /// <summary>
        /// True if placeing new control point on flat path is allowed.
        /// </summary>
        protected bool _acceptFlat = false;

        /// <summary>
        /// The first selected control point which has to exist in all cases (point is defined by tube or placed flat point where you press ESC).
        /// </summary>
        private OccControlPoint _basePoint = null;

        /// <summary>
        /// Determines whether path interpolation will be ascending.
        /// </summary>
        private bool _directionAscending = false;

        #endregion

    #region Properties

        /// <summary>
        /// The current operator viewed as a segment-point highlighter; it is null when _oper has
        /// any other type.
        /// </summary>
        protected OpD3DHighlightPathSegmentPoint innerOper
        {
            get
            {
                // The 'as' cast yields null instead of throwing when the operator type differs, so
                // callers must check for null.
                return _oper as OpD3DHighlightPathSegmentPoint;
            }
        }

        /// <summary>
        /// Control point (path vertex) which has been inserted to the path.
        /// </summary>
        protected OccControlPoint CreatedPoint
        {
            get
            {
                // The middle slot of _cp always holds the new point; slots 0 and 2 hold its
                // neighbours.
                return _cp[1];
            }
            set
            {
                _cp[1] = value;
            }
        }

        /// <summary>
        /// True only in the PlaceMachine environment, where base control points can be selected and
        /// a distance along the path can be typed.
        /// </summary>
        protected bool UseDistancedPlace
        {
            get
            {
                // This flag gates IsAllowedControlPoint, the distance actions, HandleLengthInput
                // and the description keys.
                return this.IsInEnvironment(CmdRunEnv.PlaceMachine);
            }
        }

        private IControlPathModifiable ControlPathOcc
        {
            get
            {
                // This is null for a free point and for paths that do not implement
                // IControlPathModifiable, and then Undo skips the path removal.
                return _pathOcc as IControlPathModifiable;
            }
        }

        /// <summary>
        /// Gets or sets specific path whitch could be selected and thus places control point on.
        /// </summary>
        public OccControlPath TargetControlPath { get; set; }

    #endregion
        
        /// <summary>
        /// Constructor
        /// </summary>
        protected CmdD3DPlaceControlPointBase(FlexDesigner workspace)
            : base(workspace, null)
        {
            _parseAbsoluteLengthValue = false;
        }

    #region Methods overriden

        /// <summary>
        /// Turns off the whole-path display for the length of the command after saving the user's
        /// value; Break and Finish put it back.
        /// </summary>
        public override void Execute()
        {
            _showFP = Designer.Settings.ShowWholePath;
            Designer.Settings.ShowWholePath = false;

            base.Execute();

            RegisterSelectHighlight();
        }

        /// <summary>
        /// Reverses Redo in the opposite order: the point leaves the path first, then the split
        /// dimensions are rejoined, then every created occurrence is detached and removed from the
        /// designer.
        /// </summary>
        public override void Undo()
        {
            // Restore path
            if (this.ControlPathOcc != null)
            {
                // Must run before the dimensions are updated and the occurrences are removed,
                // while the point is still part of the path.
                this.ControlPathOcc.RemoveControlPointAndRelations(CreatedPoint);
            }
            UpdateDimensions_Undo();

            foreach (BaseOccurrence occ in _sortedOccs.AllOccurrences)
            {
                occ.DetachGraphics();
                Designer.RemoveOccurrence(occ);
            }

            base.Undo();
            RenderControl();
        }

        /// <summary>
        /// Carries out the actual insertion, both on the first placement (called from
        /// PlaceControlPoint) and on later redos. It re-adds the occurrences, restores the captured
        /// relations, inserts the point at _index and splits any active dimension.
        /// </summary>
        public override void Redo()
        {
            // Restore point
            foreach (BaseOccurrence occ in _sortedOccs.AllOccurrences)
            {
                Designer.TryAddOccurrence(occ);
                occ.AttachGraphics(Designer.CurrentView.Scene);
            }
            // Restores the relation snapshot taken in PlaceControlPoint, so a redo gets the same
            // relations as the first placement.
            _organizer.RestoreRelationSnapshotOcc(_snapshot);

            OccControlPath cp = _pathOcc as OccControlPath;
            OccFlatCable fc = _pathOcc as OccFlatCable;
            if (cp != null)
            {
                // With the enhanced Catmull-Rom algorithm, the new point takes the path's
                // interpolation radius as its cached radius before it is inserted.
                if (cp.Algorithm == PathInterpolationAlg.CatmullRomEnh)
                {
                    this.CreatedPoint.SetCachedIRad(cp.InterpolationRadius);
                }
                // _index is the position of the point the new one goes before. For example, _index
                // 3 puts the new point between points 2 and 3.
                cp.InsertControlPointAndRelations(_index, CreatedPoint, _pCylRend, true);
            }
            else if (fc != null)
            {
                // The new point is cast to IFlatPoint, so the occurrence made for a flat cable
                // must implement it; CreateFlatOcc creates an OccFlatPoint.
                fc.InsertControlPointAndRelations(_index, (IFlatPoint)CreatedPoint, _branch);
            }
            this.CreatedPoint.UpdateStyle(true);
            UpdateDimensions_Redo();

            base.Redo();
            // Rendering is skipped while the command is still working, because PlaceControlPoint
            // goes on to Finish, which renders.
            if (!IsWorking)
            {
                RenderControl();
            }
        }

        /// <summary>
        /// Created occurrences are disposed before the base dispose; DisposeOccs gets the undo
        /// state through _unDone.
        /// </summary>
        public override void Dispose()
        {
            DisposeOccs();

            base.Dispose();
        }        

        /// <summary>
        /// Cancels the command and restores the whole-path setting saved in Execute.
        /// </summary>
        public override void Break()
        {
            UnregisterSelectHighlight();
            Designer.Settings.ShowWholePath = _showFP;

            base.Break();
        }

        /// <summary>
        /// Finishes the command, restores the saved whole-path setting and redraws the view.
        /// </summary>
        public override void Finish()
        {
            UnregisterSelectHighlight();
            Designer.Settings.ShowWholePath = _showFP;
            
            base.Finish();
            RenderControl();
        }

        /// <summary>
        /// Creates type depended on action stage operator.
        /// </summary>
        protected override Base3DOper CreateOperator()
        {
            // Only one operator is live at a time; the old one is destroyed first so its click
            // handler is unhooked before the new one is created.
            if (Operator != null)
            {
                DestroyOperator();
            }

            OpD3DHighlightPathBase oper = null;

            switch (Stage)
            {
                case 0: // start
                    // The start stage only highlights control points in the PlaceMachine
                    // environment, so a base point can be picked there.
                    oper = CreateDefaultOperator();
                    oper.HighlightControlPoints = UseDistancedPlace;
                    break;

                case 1: // selecting cylinder/point on cylinder
                    // The segment operator asks CancelSegmentHighlight about each segment, so only
                    // segments directly next to the base point light up.
                    oper = new OpD3DHighlightPathSegmentSleeveWithCallback(Designer, ShowHLPoint, CancelSegmentHighlight);
                    oper.MouseClick_L += op_MouseClick_L;
                    break;

                case 2: // inputing distance on path or on trassa model from selected point or inputing x, y, z
                    oper = CreateDefaultOperator();
                    break;

                // Any other stage gets no operator, and null is returned.
                default:
                    break;
            }

            return oper;
        }

        /// <summary>
        /// Unhooks the click handler before the base destroys the operator, so old operators do not
        /// keep calling op_MouseClick_L.
        /// </summary>
        protected override void DestroyOperator()
        {
            if (innerOper != null)
            {
                innerOper.MouseClick_L -= op_MouseClick_L;
            }

            base.DestroyOperator();
        }

        /// <summary>
        /// Builds the point-on-path highlighter used in stages 0 and 2 and hooks its left click;
        /// _acceptFlat decides whether flat paths can be hit.
        /// </summary>
        protected virtual OpD3DHighlightPathSegmentPoint CreateDefaultOperator()
        {
            OpD3DHighlightPathSegmentPoint oper = new OpD3DHighlightPathSegmentPoint(Designer, ShowHLPoint, _acceptFlat);
            oper.MouseClick_L += op_MouseClick_L;

            return oper;
        }

        /// <summary>
        /// An occurrence can be picked if it is an allowed path, or, in the PlaceMachine
        /// environment only, a control point that lies on an allowed path.
        /// </summary>
        protected override bool CanSelectOcc(BaseOccurrence occ)
        {
            return IsAllowedPath(occ) || IsAllowedControlPoint(occ);
        }

        protected override bool CanHighlightOcc(BaseOccurrence occ)
        {
            return CanSelectOcc(occ);
        }

        /// <summary>
        /// Picks the localized description key. In the PlaceMachine environment the stage number is
        /// appended to the workdesk key; otherwise the fixed suffix "2" is used for every stage.
        /// </summary>
        protected override string GetLrsKeyForDesc(int stage)
        {
            string lrsKey;

            if (UseDistancedPlace)
            {
                lrsKey = "csdAddControlPointWdsk" + stage;
            }
            else
            {
                lrsKey = "csdAddControlPoint" + "2";
            }

            return lrsKey;
        }

        /// <summary>
        /// The distance input actions are set up before the base actions, and only in the
        /// PlaceMachine environment.
        /// </summary>
        protected override void SetUpActions()
        {
            if (UseDistancedPlace)
            {
                SetUpActions_InputDistance();
            }
            base.SetUpActions();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> expActions = base.CreateExposedActionList();
            // The distance actions are shown only at stage 2, after the base point and direction
            // are known.
            if (this.UseDistancedPlace && this.Stage == 2)
            {
                expActions.AddRange(this.CreateExposedActions_InputDistance());
            }

            return expActions;
        }

        /// <summary>
        /// Places the new point at a typed distance along the path from _basePoint, in the
        /// direction chosen in stage 1. It collects the interpolated polylines from the base point
        /// toward the path end (ascending) or the start (descending). It then walks them until the
        /// distance is used up and turns the segment it stops in into the insertion index.
        /// </summary>
        protected override void HandleLengthInput(float len)
        {
            // Check actuator environment
            if (!UseDistancedPlace)
            {
                return;
            }

            // Check distance (must be positive float)
            if (len <= 0)
            {
                // Zero and negative lengths are rejected with a balloon and the user can type
                // again.
                ActHelper.ShowTboxBallon(actBoxRealLength, Singleton<LRS>.Instance["Commands", "cmdEnterPositiveValBallon", "enter value >= 0"]);
                return;
            }

            // Reset fields
            _index = -1;
            IPoint3 target = Point3.Invalid;
            Vector3Pair orientation = Vector3Pair.Invalid;

            List<List<IPoint3>> iPoints = null;
            int bIndex = 0;
            if (Utils.ObjectIs<OccControlPath>(_pathOcc))
            {
                // The cylinder renderable is found through the base point. Clearing _fpath makes
                // PlaceControlPoint take the cylinder branch.
                _pCylRend = (_pathOcc as OccControlPath).GetCylinderbyControlPoint(_basePoint);
                _fpath = null;
                bIndex = (_pathOcc as OccControlPath).GetControlPointOrder(_basePoint.ID);
                iPoints = GetInterpolatedPoints(_pCylRend, bIndex, _directionAscending);
            }
            else if (Utils.ObjectIs<OccFlatCable>(_pathOcc))
            {
                _pCylRend = null;
                _fpath = (_pathOcc as OccFlatCable).FlatPathRnd;
                // For a flat cable, the base point's order is looked up within the chosen branch.
                bIndex = (_pathOcc as OccFlatCable).GetControlPointOrder(_branch, _basePoint.ID);
                iPoints = GetInterpolatedPoints(_fpath, _branch, bIndex, _directionAscending);
            }
            else
            {
                // Any other path type, including none, ends the input without placing anything.
                return;
            }

            float traversedLength;
            // Writes the target position, the index of the segment list the target lies in, and
            // the total length walked when the path ends too soon.
            TraversePoints(iPoints, len, out target, out _index, out traversedLength);

            // If resulting points wasn't found, alert user and repeat distance input
            if (!target.IsValid())
            {
                // The path is shorter than the typed distance. The balloon shows the length
                // actually walked as the upper limit, and the command stays at this stage.
                ActHelper.ShowTboxBallon(actBoxRealLength, Singleton<LRS>.Instance["Commands", "cmdEnterValLessBallon", "enter value < {0}"].FormatMe(ConvertProp.ValueToString(traversedLength, UNIT_CLASS.LENGTH, null, int.MaxValue, true)));
                return;
            }

            // If cylinder was found
            _index = bIndex + (_directionAscending ? _index + 1 : -_index);

            // Align point on path's adjacent line
            if (_fpath != null)
            {
                FlatControlPoint fromFP, toFP;
                Vector3 hookDir = Vector3.Invalid;
                if (_directionAscending)
                {
                    fromFP = _fpath.GetPoint(_branch, _index - 1);
                    toFP = _fpath.GetPoint(_branch, _index);
                    hookDir = fromFP.OrientationOut;
                }
                else
                {
                    fromFP = _fpath.GetPoint(_branch, _index);
                    toFP = _fpath.GetPoint(_branch, _index - 1);
                    hookDir = fromFP.OrientationIn;
                }
            }

            // Create and place/insert control point
            PlaceControlPoint(target);
        }

        /// <summary>
        /// Highlight callback for the operators: it returns the hovered occurrence when it could be
        /// selected, and otherwise null so nothing lights up.
        /// </summary>
        protected virtual BaseOccurrence ShowHLPoint(OpD3DHighlightPathBase.HighlightOccEventArgs occ)
        {
            if (CanSelectOcc((BaseOccurrence)occ))
            {
                return (BaseOccurrence)occ;
            }
            return null;
        }

    #endregion

    #region action and oper event handlers, actions
    

        /// <summary>
        /// Drives the stages. In stage 0, clicking an allowed control point makes it the base
        /// point. In stage 1, a segment next to it sets the path and direction. Other clicks in
        /// stage 0, in stage 2, or in stage 1 when free points are allowed, place the point where
        /// the mouse is.
        /// </summary>
        protected void op_MouseClick_L(object sender, HA.Graphics.Operators.FMouseEventArgs e)
        {
            bool isFlat = innerOper.FlatPath != null;
            bool isCyl = innerOper.Cylinder != null;

            // Only in the PlaceMachine environment can a control point count as allowed here;
            // other stage 0 clicks fall through to direct placement.
            if (Stage == 0
                && IsAllowedControlPoint(_organizer.HighlightSet.SelectedItem))
            {
                // first stage finished -> set up theparameters that remain same across all the following operations
                // chosen control point gets saved here as it is currently selected
                _basePoint = _organizer.HighlightSet.SelectedItem as OccControlPoint;

                Stage++;
                // Segment selection is skipped when the base point leaves only one way to go: a
                // single master path, a single cylinder or branch, and the point at either end of
                // it.
                List<IControlPathIndexable> masterPaths = _basePoint.GetMasterPaths().OfType<IControlPathIndexable>().ToList();
                if (masterPaths.Count == 1)
                {
                    Dictionary<string, int> cyls = masterPaths.First().Indexer.GetCylsOfPoint(_basePoint.ID, false);
                    if (cyls.Count == 1)
                    {
                        string targetBranch = cyls.Keys.First();
                        int pointOrder = cyls.Values.First();
                        var pointsInCyl = masterPaths.First().Indexer.GetPointsOfCyl(targetBranch, false);
                        if (pointOrder == 0  // first point of the cylinder
                            || pointOrder == pointsInCyl.Count - 1) // last in cyl
                        {//do not interpolate
                            _pathOcc = masterPaths.First() as BaseOccurrence;
                            // At the first point of the cylinder the only way is ascending; at the
                            // last point it is descending.
                            _directionAscending = (pointOrder == 0);
                            if (Utils.ObjectIs<OccFlatCable>(_pathOcc))
                            {
                                _branch = targetBranch;
                            }

                            // This second increment jumps straight to stage 2, the distance input,
                            // and the actions are reloaded for it.
                            Stage++;

                            ReloadActions();
                        }
                    }
                }
                // A new operator is created for whatever stage was reached, 1 or 2.
                _oper = CreateOperator();
            }
            else if (Stage == 1 && (isCyl || isFlat))
            {
                // second find a cylinder that is neighbouring - only from wherever control point branches, neighbour cylinders are considered (no "going back" between branches)
                int diff = GetIndicesDifference(_basePoint, isFlat ? innerOper.FlatPath : innerOper.Cylinder, isFlat ? innerOper.FlatBranch : innerOper.Cylinder.ID, innerOper.PointIndex);

                // This includes int.MaxValue, which comes back when the clicked path or branch
                // does not contain the base point; the click is then ignored.
                if (diff < 0 || diff > 1)
                {
                    return;
                }

                // selection of first polyline segment should be done
                _pathOcc = Designer.GetOccurrenceByRndr(isFlat ? innerOper.FlatPath : innerOper.Cylinder);
                // A difference of 1 walks ascending and 0 walks descending, which matches how
                // GetInterpolatedPoints and the index step in HandleLengthInput read the
                // direction.
                _directionAscending = (diff != 0); // if the the target index is at least 1 smaller than the point one, than descending, otherwise ascending
                if (isFlat)
                {
                    _branch = innerOper.FlatBranch;
                }

                Stage++;
                _oper = CreateOperator();

                ReloadActions();
            }
            else if (Stage == 0 || ((Stage == 2) || (Stage == 1 && _freePoint)))
            {
                // place free control point
                if (!isFlat && !isCyl)
                {
                    // A click off any path clears _pathOcc, so Redo inserts nothing and the point
                    // stays free.
                    _pathOcc = null;
                }

                // GetPosition also refreshes _pCylRend, _fpath, _branch and _index from the
                // operator, and PlaceControlPoint relies on them.
                PlaceControlPoint(GetPosition(e));
            }
        }

        /// <summary>
        /// Creates the new point, which path it goes on being decided by which of _pCylRend, _fpath
        /// or _freePoint is set first. It then captures the relations, takes the path out of the
        /// highlight set and runs Redo and Finish. If none of the three applies, the call returns
        /// and the command keeps running.
        /// </summary>
        protected void PlaceControlPoint(IPoint3 location)
        {
            if (_pCylRend != null)
            {
                _pathOcc = Designer.GetOccurrenceByRndr(_pCylRend);
                // The point takes the cylinder's radius. Its neighbours are the control points at
                // _index - 1 and _index of that cylinder, so _index must be at least 1.
                _cp[1] = CreateOcc(location.Coordinates, _pCylRend.Radius);
                List<string> cpIDs = (_pathOcc as OccControlPath).GetControlPointIDs(_pCylRend.ID);
                _cp[0] = SelfControler<BaseOccurrence>.FindInstance(cpIDs[_index - 1]) as OccControlPoint;
                _cp[2] = SelfControler<BaseOccurrence>.FindInstance(cpIDs[_index]) as OccControlPoint;
            }
            else if (_fpath != null)
            {
                _pathOcc = Designer.GetOccurrenceByRndr(_fpath);
                // For flat paths the location has to be an OrientedPoint; GetPosition and the flat
                // traversal supply one.
                Vector3Pair ori = ((OrientedPoint)location).Orientation;
                if (this.IsInEnvironment(CmdRunEnv.PlaceMachine))
                {
                    // In the PlaceMachine environment the orientation is moved into the XY plane,
                    // which matches GetPosition dropping z.
                    ori = R3DFlatPath.TransformToXYplane(ori);
                }
                float width = 0f, height = 0f;
                _fpath.GetBranchSize(_branch, out width, out height);
                // The flat point is made larger than the branch, 1.1 times its width and 1.75
                // times its height. For example, a 10 by 2 branch gives an 11 by 3.5 point.
                _sortedOccs = CreateFlatOcc(location.Coordinates, ori, width * 1.1f, height * 1.75f);
                _cp[1] = _sortedOccs.Occurrence as OccControlPoint;
                List<string> cpIDs = (_pathOcc as OccFlatCable).Indexer.GetPointsOfCyl(_branch, true);
                _cp[0] = SelfControler<BaseOccurrence>.FindInstance(cpIDs[_index - 1]) as OccControlPoint;
                _cp[2] = SelfControler<BaseOccurrence>.FindInstance(cpIDs[_index]) as OccControlPoint;
            }
            else if (_freePoint)
            {
                // A free point gets interpolation radius 0 and has no neighbours, so slots 0 and 2
                // of _cp stay as they were.
                _cp[1] = CreateOcc(location.Coordinates, 0);
            }
            else
            {
                return;
            }

            // Only the flat branch builds _sortedOccs itself; the cylinder and free cases wrap the
            // created point here.
            if (_sortedOccs == null)
            {
                _sortedOccs = new SortedOccsControlPoint() { Occurrence = this.CreatedPoint };
            }
            // The snapshot is taken before Redo so that Redo, on this and every later call, can
            // restore the same one-level relations.
            _snapshot = _organizer.CreateRelationSnapshot1Level(_sortedOccs);

            if (_pathOcc != null)
            {
                // The target path is taken out of the highlight set before the insertion changes
                // it.
                _organizer.HighlightSet.Remove(_pathOcc);
            }
            
            // Redo performs the insertion the first time too, so placing and redoing run the same
            // code.
            Redo();
            
            BeforeFinish();
            Finish();
        }

        /// <summary>
        /// Creates new control point occurrence.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="pathRad">The desired interpolation radius of the newly inserted point. If point is inserted on unsmoothed cylinder, this value is ignored, because the new control point is connected by 2 multiplex bends.</param>
        protected abstract OccControlPoint CreateOcc(Point3 point, float pathRad);

        /// <summary>
        /// Turns a flat point into an oriented point. Super pins and inline super pins are computed
        /// from their renderable; any other flat point gives its first stored flat point.
        /// </summary>
        protected OrientedPoint GetOrientedPoint(IFlatPoint flatPoint)
        {
            OccFlatSuperPin fPin;
            if ((fPin = flatPoint as OccFlatSuperPin) != null)
            {
                return GetFlatPointFromFlatPin(fPin);
            }

            OccInLineSuperPin inPin;
            if ((inPin = flatPoint as OccInLineSuperPin) != null)
            {
                return GetFlatPointFromFlatPin(inPin);
            }
            
            return flatPoint.FlatPoints.First();
        }

        /// <summary>
        /// Builds a flat control point at a pin's path point. The matrix of reciprocal scale
        /// factors cancels the renderable's scale, so the orientation vectors come only from its
        /// rotation. Inline pins use the negative Y/Z orientation and a DoubleLeft fold; other pins
        /// use the default orientation and a DoubleRight fold.
        /// </summary>
        protected FlatControlPoint GetFlatPointFromFlatPin(OccFlatSuperPin flatPin)
        {
            R3DFlatSuperPin rnd = flatPin.ToTypedRenderable();
            Vector3 scale = rnd.Scale;
            Matrix4 unitScale = Matrix4.FromScale(new Vector3(1f / scale.x, 1f / scale.y, 1f / scale.z));
            // Straighten up Scale
            Vector3Pair o = rnd.GetNetTransform(true) * unitScale * (flatPin is OccInLineSuperPin ? Vector3Pair.UnitNegYNegZ : R3DFlatPoint.DEFAULT_ORIENTATION);
            return new FlatControlPoint(flatPin is OccInLineSuperPin ? FoldType.DoubleLeft : FoldType.DoubleRight, rnd.Center + rnd.PathPoint, o, rnd.Width, rnd.Height);
        }
        
    #region ActDistance Actions

        /// <summary>
        /// Determines whether selected occurrence could have control point placed on it.
        /// </summary>
        protected virtual bool IsAllowedPath(BaseOccurrence occ)
        {
            // Control paths must also pass the target-path filter. Flat cables are accepted only
            // when _acceptFlat is set, and every other type is rejected.
            if (Utils.ObjectIs<OccControlPath>(occ))
            {
                return this.IsAllowedDesiredPath(occ);
            }

            if (_acceptFlat && Utils.ObjectIs<OccFlatCable>(occ))
            {
                return true;
            }

            return false;
        }

        private bool IsAllowedControlPoint(BaseOccurrence occ)
        {
            // At least one master path of the point must itself be allowed, so points on excluded
            // paths cannot become the base point.
            return this.UseDistancedPlace //only in workdesk
                && Utils.ObjectIs<OccControlPoint>(occ)
                && _organizer.GetMasterOccs(occ).Any(occPath => IsAllowedPath(occPath));
        }

        /// <summary>
        /// Checks whether the specified occurrence represents valid (=maybe not desired) path.
        /// </summary>
        /// <param name="occ">The occurrence to be checked.</param>
        protected bool IsAllowedDesiredPath(BaseOccurrence occ)
        {
            // With no target set, every path is allowed. With a target set, the occurrence must be
            // the target, a bundle with the target among its slaved occurrences, or an occurrence
            // with the target among its master occurrences.
            if (TargetControlPath != null)
            {
                if (occ == TargetControlPath)
                {
                    return true;
                }
                else if (occ is OccBundle)
                {
                    return _organizer.GetSlavedOccs(occ).OfType<OccControlPath>().Contains(TargetControlPath);
                }
                else
                {
                    return _organizer.GetMasterOccs(occ).OfType<OccControlPath>().Contains(TargetControlPath);
                }
            }
            return true;
        }

    #endregion
        
        private void UpdateDimensions_Redo()
        {
            // On the first Redo, _aDim is null and a new dimension may be created. On later Redos
            // the same object is set up again, so it is not recorded a second time.
            bool created = ActiveDimension_OnPointInserted(_cp[0], _cp[1], _cp[2], _pathOcc, ref _aDim);

            if (created)
            {
                (_sortedOccs as SortedOccurrencesDim).Dimensions = new List<SortedOccurrences> { _aDim };
            }
        }

        /// <summary>
        /// Moves the dimension from the new point back to the following point; the inverse of
        /// UpdateDimensions_Redo.
        /// </summary>
        private void UpdateDimensions_Undo()
        {
            ActiveDimension_OnPointRemoved(_cp[0], _cp[1], _cp[2], _pathOcc);
        }

        /// <summary>
        /// Since 1.9.?.? support for the new multi-versionized point-line active dimension
        /// </summary>
        /// <returns>True if new ACD has been created</returns>
        public static bool ActiveDimension_OnPointInserted(OccControlPoint cp0, OccControlPoint cp1, OccControlPoint cp2, BaseOccurrence pathOcc, ref OccActiveDimensionControlPath createdDimension)
        {
            // Splits an active dimension that spans cp0 to cp2 when cp1 is inserted between them.
            // The existing dimension is shortened to end at cp1, and a second dimension covers cp1
            // to cp2 and copies the first one's additional spacing. The result is true only when
            // that second dimension was newly created.
            bool result = false;

            // The designer is taken from the first of the three points that has a parent
            // organizer.
            FlexDesigner w = cp0.GetParentOrganizer<FlexDesigner>() ?? cp1.GetParentOrganizer<FlexDesigner>() ?? cp2.GetParentOrganizer<FlexDesigner>();
            if (w == null)
            {
                // With no designer, the ref dimension is cleared as well as returning false.
                createdDimension = null;
                return result;
            }

            // All three points must exist and active dimensions must be switched on; otherwise
            // nothing changes.
            if (cp0 == null || cp1 == null || cp2 == null || (!w.ActiveDimensionEnabled))
            {
                return result;
            }

            // Get common active dimension of points 0 (ptA) and 2 (ptB)
            OccActiveDimensionControlPath commonDim = OccActiveDimensionControlPath.GetCommonDimension(cp0, cp2, pathOcc);
            // No dimension spans both neighbours, so there is nothing to split.
            if (commonDim == null)
            {
                return result;
            }
            // Swap point reference 2 to 1
            commonDim.SwapAsignedControlPoint(cp2, cp1, false);

            // Create new active dimension if needed (insertion made dismemberment)
            if (createdDimension == null)
            {
                createdDimension = OccActiveDimensionControlPath.CreateDimension(w, pathOcc, cp1, cp2);
                // The new dimension gets a clone of the spacing so the two dimensions do not share
                // one spacing object.
                createdDimension.AditionalSpacing = commonDim.AditionalSpacing.Clone(); // adoption aditional spacing
                result = true;
            }
            else // update created active dimension
            {
                // Redo path: the dimension from the first insertion is reused and linked to cp1
                // and cp2 again.
                createdDimension.SetUpDimension(w, pathOcc, cp1, cp2);
            }

            return result;
        }

        /// <summary>
        /// Since 1.9.?.? support for the new multi-versionized point-line active dimension
        /// </summary>
        public static void ActiveDimension_OnPointRemoved(OccControlPoint cp0, OccControlPoint cp1, OccControlPoint cp2, BaseOccurrence pathOcc)
        {
            // Might contain cp2 due to Undo
            FlexDesigner w = cp0.GetParentOrganizer<FlexDesigner>();
            // Each point is tried in turn until one yields a parent designer; if none does, the
            // method returns.
            if (w == null)
            {
                w = cp1.GetParentOrganizer<FlexDesigner>();
            }
            if (w == null)
            {
                w = cp2.GetParentOrganizer<FlexDesigner>();
            }
            if (w == null)
            {
                return;
            }

            if (cp0 == null || cp1 == null || cp2 == null || (!w.ActiveDimensionEnabled))
            {
                return;
            }

            // The dimension that spans cp0 to cp1 after the insertion gets its end moved back to
            // cp2, which undoes the shortening made on insertion.
            OccActiveDimensionControlPath commonDim = OccActiveDimensionControlPath.GetCommonDimension(cp0, cp1, pathOcc);
            if (commonDim != null)
            {
                commonDim.SwapAsignedControlPoint(cp1, cp2, false);
            }
        }

        /// <summary>
        /// Returns true (cancel the highlight) for every segment whose difference is not 0 or 1, so
        /// only the two segments touching the base point can be highlighted.
        /// </summary>
        private bool CancelSegmentHighlight(OpD3DHighlightPathSegmentSleeveWithCallback.SegmentHLArgs args)
        {
            int diff = this.GetIndicesDifference(_basePoint, args.SelectedRnd, args.BranchID, args.Index);
            return diff != 0 && diff != 1;
        }

        private int GetIndicesDifference(OccControlPoint basepoint, IRenderable rnd, string branchID, int index)
        {
            // Works from _basePoint. A renderable whose occurrence is not indexable, or a missing
            // base point, gives int.MaxValue, which every caller treats as not adjacent.
            var occ = _organizer.GetOccurrenceByRndr(rnd) as IControlPathIndexable;
            if (occ == null || _basePoint == null)
            {
                return int.MaxValue;
            }

            Dictionary<string, int> de = occ.Indexer.GetCylsOfPoint(_basePoint.ID, false);
            if (!de.ContainsKey(branchID)) //if it is not same cylinder as the control point
            {
                return int.MaxValue;
            }

            int order = de[branchID];
            // Example: the base point has order 3 in the branch. A segment with point index 4
            // gives 1 and one with point index 3 gives 0; anything else is rejected by the
            // callers.
            return index - order;
        }

        /// <summary>
        /// Gathers the interpolated point lists of the cylinder segments the distance walk will
        /// cover, in walking order. Ascending takes segments startIndex through Count - 2 as they
        /// are. Descending takes segments 0 through startIndex - 1, reverses each one, then
        /// reverses the list. For example, startIndex 2 descending gives segment 1 backwards
        /// followed by segment 0 backwards.
        /// </summary>
        private List<List<IPoint3>> GetInterpolatedPoints(R3DPolycylinderBendChecking cyl, int startIndex, bool ascending)
        {
            var iPoints = new List<List<IPoint3>>();

            int startI, endI;
            if (ascending)
            {
                startI = startIndex;
                endI = cyl.Count - 1;
            }
            else
            {
                startI = 0;
                endI = startIndex;
            }
            // The loop runs from startI up to endI - 1. A start index at the end (ascending) or 0
            // (descending) yields an empty list, and TraversePoints then finds no target.
            for (int i = startI; i < endI; i++)
            {
                iPoints.Add(cyl.GetInterpolatedPoints(i).Cast<IPoint3>().ToList());
                if (!ascending)
                {
                    iPoints[iPoints.Count - 1].Reverse();
                }
            }
            if (!ascending)
            {
                iPoints.Reverse();
            }

            return iPoints;
        }

        /// <summary>
        /// Flat-path twin of the cylinder overload, counting points within one branch; it follows
        /// the same ascending and descending ordering.
        /// </summary>
        private List<List<IPoint3>> GetInterpolatedPoints(R3DFlatPath fpath, string branch, int startIndex, bool ascending)
        {
            var iPoints = new List<List<IPoint3>>();

            int startI, endI;
            if (ascending)
            {
                startI = startIndex;
                endI = fpath.GetPointCount(branch) - 1;
            }
            else
            {
                startI = 0;
                endI = startIndex;
            }
            for (int i = startI; i < endI; i++)
            {
                iPoints.Add(fpath.GetInterpolatedIPoints(branch, i).ToList());
                if (!ascending)
                {
                    iPoints[iPoints.Count - 1].Reverse();
                }
            }
            if (!ascending)
            {
                iPoints.Reverse();
            }

            return iPoints;
        }

        /// <summary>
        /// Walks the ordered point lists, adding up straight distances, until the next step would
        /// reach the requested distance. pos is then computed from the step's start point, its end
        /// point and the remaining distance, and indexOffset is the list that holds it. If the
        /// points run out first, pos stays invalid and t holds the length walked. Example: lists
        /// [[A, B, C], [C, D]] with AB 5, BC 5 and CD 10, distance 12: the walk reaches 10 at C,
        /// crosses into list 1, and CD gives pos from C with 2 remaining and indexOffset 1.
        /// </summary>
        private void TraversePoints(List<List<IPoint3>> points, float distance, out IPoint3 pos, out int indexOffset, out float t)
        {
            pos = Point3.Invalid;
            indexOffset = 0;
            IPoint3 previousPoint = Point3.Invalid, currentPoint = Point3.Invalid;
            double dist = 0;
            int subIndex = 0; //index in the current segment's point list

            t = 0;
            // At least two points are needed in the first list to form a step; otherwise pos stays
            // invalid and t stays 0.
            if (points.Count > 0 && points[0].Count > 1)
            {
                previousPoint = points[indexOffset][subIndex];
                subIndex++;
                currentPoint = points[indexOffset][subIndex];
            }

            if (previousPoint.IsValid())
            {
                while (currentPoint.IsValid() && dist < distance && !pos.IsValid())
                {
                    double dist2 = Math3D.DistanceD(previousPoint, currentPoint);
                    // A step is taken whole only while it stays strictly below the distance. A
                    // total that lands exactly on a point is reached through the else branch, with
                    // the remaining distance equal to the full last step.
                    if (dist + dist2 < distance)
                    {
                        dist += dist2;
                        previousPoint = currentPoint;
                        subIndex++;
                        if (points[indexOffset].Count > subIndex)
                        {
                            currentPoint = points[indexOffset][subIndex];
                        }
                        else if (points.Count > ++indexOffset && points[indexOffset].Count > 0)
                        {
                            subIndex = 0;
                            currentPoint = points[indexOffset][subIndex];
                        }
                        else
                        {
                            // Out of points: t records the reachable length, and the caller shows
                            // it as the upper limit.
                            t = (float)dist;
                            currentPoint = Point3.Invalid;
                        }
                    }
                    else
                    {
                        // remDist is never negative here, because dist stays below distance inside
                        // the loop.
                        double remDist = distance - dist;
                        pos = previousPoint.ComputeRelative(currentPoint, (float)remDist);
                    }
                }
            }
        }
        
        /// <summary>
        /// Creates the flat point occurrence with the same orientation in and out, and disposes any
        /// sorted occurrences made earlier before returning the new wrapper.
        /// </summary>
        protected virtual SortedOccsControlPoint CreateFlatOcc(Point3 center, Vector3Pair orientation, float width, float height)
        {
            OccFlatPoint fpoint = OccFlatPoint.CreateFlatPointOcc(Designer, center, width, height, this.ParentRenderable);
            fpoint.OrientationIn = orientation;
            fpoint.OrientationOut = orientation;
            
            if (_sortedOccs != null)
            {
                _sortedOccs.Dispose(true);
            }
            return new SortedOccsControlPoint() { Occurrence = fpoint };
        }

        #region New point locationing

        /// <summary>
        /// Determines the placement of the point to be inserted to control path.
        /// </summary>
        /// <param name="e">Argument from an event that happens over the model (mouse events), not necessarily present.</param>
        /// <returns>Desired placement of the point.</returns>
        protected virtual IPoint3 GetPosition(HA.Graphics.Operators.FMouseEventArgs e)
        {
            // The path fields are cleared first, so a click on empty space leaves them empty and
            // PlaceControlPoint falls back to a free point or does nothing.
            _pCylRend = null;
            _fpath = null;
            _branch = string.Empty;
            _index = -1;
            if (innerOper.IsAnyObjectSelected)
            {
                _pCylRend = innerOper.Cylinder;
                _index = innerOper.PointIndex;
                _branch = innerOper.FlatBranch;
                _fpath = innerOper.FlatPath;

                IPoint3 p;
                if (_pCylRend != null)
                {
                    p = innerOper.PointPosition;
                }
                else
                {
                    // For flat paths the position carries the flat orientation, which
                    // PlaceControlPoint reads back by casting.
                    p = new OrientedPoint(innerOper.PointPosition, innerOper.FlatPointOrientation);
                }
                if (this.IsInEnvironment(CmdRunEnv.PlaceMachine))
                {
                    // In the PlaceMachine environment, z is set to 0 and x and y are snapped to
                    // the workdesk grid.
                    Point3 ppp = new Point3(p.Coordinates.x, p.Coordinates.y, 0);
                    p.Coordinates = Math3D.AlignToGrid(ppp, Wdsk.GetGridSize());
                }
                return p;
            }
            else
            {
                // With nothing hit, the world position under the mouse is used.
                return GetMouseWorldLoc(e, R3DDimensionalHelper.DisplayStyle.Normal).Position;
            }
        }

        #endregion

        /// <summary>
        /// Called before the call to 'Finish()' method, you can override what is necesarry to do.
        /// </summary>
        protected virtual void BeforeFinish()
        {
        }

        /// <summary>
        /// Dispose all the occurrences created so far.
        /// </summary>
        protected virtual void DisposeOccs()
        {
            // _unDone is passed on so disposal can depend on whether the command ended undone.
            if (_sortedOccs != null) // if created
            {
                _sortedOccs.Dispose(_unDone);
            }

            base.Dispose();
        }

        #endregion
    }
}
