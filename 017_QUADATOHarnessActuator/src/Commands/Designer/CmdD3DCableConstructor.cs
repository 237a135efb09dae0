using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.ProjectCore.Occurrences;

using HelperTypes = QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes;
namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command for direct construction of cables, or wires.
    /// 
    /// </summary>
    public class CmdD3DCableConstructor : CmdD3DPlaceCylindricalPathBase, CmdD3DPlaceCableBase.ICableSubcmdConstructor, CmdD3DPlaceCableBase.ICableSubcmdDescription
    {
        //keep house
        private IOccCablesSubpart _subpart;
        private readonly List<OccControlPoint> _points;
        //
        private readonly bool _firstPassedByParent;

        private R3DPolycylinderBendChecking _cyl;
        /// <summary>
        /// Callback that can decide whether command can highlight occurences or not.
        /// </summary>
        private readonly Predicate<BaseOccurrence> _canHL;
        /// <summary>
        /// Decide whether new points will be placed at the beginning of path or at the end
        /// </summary>
        internal bool _InsertPoints = false;


        /// <summary>
        /// If true dummy pin will be placed at the end of command
        /// </summary>
        private readonly bool _endsWithDummyPin;
        /// <summary>
        /// Offset that is filled up when user highlights face and it is later used by other comand (Core)
        /// to specify in which distance from surface cable should be constructed
        /// </summary>
        private float _faceOffset;

        /// <summary>
        /// Occurrences that are forked and subject to reconstruction
        /// </summary>
        private readonly List<BaseOccurrence> _fcableOccs;

        /// <summary>
        /// multilayer input/output type
        /// </summary>
        private OccMultiLayerEndPoint _multiLayerPoint;
        private OccEndPoint _multiLayerPointAncestor;

        /// <summary>
        /// Specifies, which end of the command is being constructed.
        /// </summary>
        private readonly OccCablesSubpartGraph.SIDE _side;

        /// <summary>
        /// Parent command that drives this constructor
        /// </summary>
        internal CmdD3DPlaceCableForked __masterCmd;

        /// <summary>
        /// Create cable constructor with given splited cable
        /// </summary>
        /// <param name="wsp">FlexDesigner in which construction takes place</param>
        /// <param name="sortedSubpart">cable to build on</param>
        /// <param name="firstControlPoint">Connector to which command will snap first config point</param>
        /// <param name="endsWithDummyPin">if true, command ends with dummy pin</param>
        /// <param name="constructionSide">stating, whether command was created to place
        /// points on side of the path, or first point of path is connected (S1,S2?)</param>
        public CmdD3DCableConstructor(FlexDesigner wsp,
                                     SortedOccurrences sortedSubpart,
                                     OccControlPoint firstControlPoint,
                                     Predicate<BaseOccurrence> canHighlight_Callback,
                                     bool endsWithDummyPin,
                                     OccCablesSubpartGraph.SIDE constructionSide,
                                     CmdRunEnv environment)
            : base(wsp, null, environment)
        {
            _subpart = sortedSubpart.Occurrence as IOccCablesSubpart;

            _points = new List<OccControlPoint>();
            _sortedOccs = sortedSubpart;
            if (null != firstControlPoint)
            {
                _firstPassedByParent = true; //lock changing first position of cable
                _points.Add(firstControlPoint);
            }
            _canHL = canHighlight_Callback;
            _endsWithDummyPin = endsWithDummyPin;

            var cab = _subpart.GetTopCable() as OccCable;
            this._fcableOccs = cab.GetAllControlPoints()
                                .Select(cId => SelfControler<BaseOccurrence>.FindInstance(cId))
                                .Concat(cab.GetAllSubEntities(false)
                                .OfType<BaseOccurrence>())
                                .ToList();
            this._side = constructionSide;

            _syncDimensionToHighlightedOcc = true;
            this.ParentRenderable = this.ConstructionParent;
        }

        #region Public Members
        /// <summary>
        /// Gets or sets The subpart that is constructed.
        /// </summary>
        public IOccCablesSubpart SubPart
        {
            get { return _subpart; }
            set { _subpart = value; }//needed by cable override
        }

        /// <summary>
        /// Offset that is filled up when user highlights face and it is later used by other comand (Core)
        /// to specify in which distance from surface cable should be constructed
        /// </summary>
        public float FaceOffset
        {
            get { return _faceOffset; }
            set { _faceOffset = value; }
        }

        /// <summary>
        /// Gets created polycylinder or null in case construction wasnt still started.
        /// </summary>
        public R3DPolycylinderBendChecking CreatedRnd
        {
            get { return _cyl; }
        }
        /// <summary>
        /// multilayer input/output type
        /// </summary>
        public OccMultiLayerEndPoint MultiLayerPoint { get { return _multiLayerPoint; } }
        /// <summary>
        /// multilayer input/output type
        /// </summary>
        public OccEndPoint MultiLayerPtAncestor { get { return _multiLayerPointAncestor; } }
        #endregion

        protected override bool AllowRelativeInput
        {
            get { return __masterCmd != null && __masterCmd.GetAllowRelativeInput(); }
        }

        /// <summary>
        /// Gets specified subpart (cable) wrapped in SortedOccurrence indexer
        /// </summary>
        private SortedOccsCableSubpart sortedCableSubpart { get { return this._sortedOccs as SortedOccsCableSubpart; } }

        #region Public Inherited Members
        public override void Execute()
        {
            // The root and the polycylinder must exist before the first point is added, since
            // points are tied to _cyl.
            CreatedPath.CreateRoot(this.ConstructionParent);
            LoadInterpolationAlgorithm();

            _cyl = CreatedPath.CreatePolycylinder();//initializes _lastCreatedR3D

            var firstCP = _points.FirstOrDefault();
            if (null != firstCP)
            {
                CreatedPath.AddControlPointAndRelations(firstCP, _cyl);
                if (!SubPart.IsTopEntity())
                    CreatedPath.SetStartVector(_cyl.ID);

                if (UseWYSIWYG)
                    AddControlPoint(CreateControlPoint(firstCP.Center, _cyl.Radius), false); //add temporary Point
            }
            if (UseWYSIWYG)
            {
                CreatedPath.Highlightable = CreatedPath.Selectable = false;
                this.SetAlpha(CreatedPath);
            }

            base.Execute();

            RegisterSelectHighlight(CanHighlightOcc, null);//this creates Oper & creates HelperDim for the first time
            Designer.HighlightSet.SelectionChanged += HighlightSet_SelectionChanged;
            Designer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;

            SyncDimHelper();
            /*
             * must be placed at the end - this ensures function of combined parent Command,
             * forcing child command to be returned to fulfil parent command
             * 
             * Otherwise the command execution pipeline will terminate with execution of 
             * the first child command.
             * 
             * because of interactive input child commands may need to be czongured and executed multiple times.
             * (ExecCmdDispatcher recognizes this by calling IsDone() method)
             */
            _unDone = false;
        }

        /// <summary>
        /// Terminates the command. At this point cable is created in database
        /// </summary>
        public override void Finish()
        {
            Designer.HighlightSet.SelectionChanged -= HighlightSet_SelectionChanged;
            Designer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
            UnregisterSelectHighlight();
            CleanFaceOffsetHighlight();

            // A path with fewer than two points forms no cylinder, so the polycylinder is removed
            // and the first point is turned into a multilayer end point instead.
            if (null != _cyl && _cyl.Count > 1)
                CreatedPath.SetStartEndVectors(_cyl.ID);
            else //bug fix during construction
            {
                CreatedPath.RemovePolycylinder(_cyl);
                _cyl.Dispose();
                _cyl = null;

                var firstCP = _points.FirstOrDefault(); //network command may not yet construct first pt
                if (null != firstCP && !(firstCP is OccMultiLayerEndPoint))
                {
                    CmdD3DConvertPoint<OccMultiLayerEndPoint, R3DEndPoint> cmd = new CmdD3DConvertPoint<OccMultiLayerEndPoint, R3DEndPoint>(Designer, firstCP.ID, true, false);
                    cmd.Execute();
                    // The converted point replaces index 0 in _points and in the sorted control
                    // points, so both keep referring to the live occurrence.
                    _points[0] = _multiLayerPoint = cmd.PointTarget;
                    _multiLayerPoint?.GetRenderable().IfNotNull((IRenderable r) => r.Selectable = true);
                    SortedControlPath.ControlPoints.RemoveOcc(cmd.PointFrom);
                    SortedControlPath.ControlPoints.Add(new SortedOccsControlPoint() { Occurrence = cmd.PointTarget });
                    this._multiLayerPointAncestor = cmd.PointFrom as OccEndPoint;
                    cmd.Dispose();
                }
            }

            // A top entity is joined to pins at both of its ends. A subpart only joins the node on
            // its own construction side, and only when that node has no pin or control point
            // connected yet.
            if (SubPart.IsTopEntity())
            {
                var firstcp = _points[0];
                var lastcp = _points[_points.Count - 1];

                OccNode node = CmdD3DCableConstructor.GetNodeBySide(Designer, CreatedPath, OccCablesSubpartGraph.SIDE.Left);
                OccNode.ConnectToPoint(Designer, node, firstcp);
                node = CmdD3DCableConstructor.GetNodeBySide(Designer, CreatedPath, OccCablesSubpartGraph.SIDE.Right);
                OccNode.ConnectToPoint(Designer, node, lastcp);
            }
            else
            {
                OccNode onodeSide = CmdD3DCableConstructor.GetNodeBySide(Designer, CreatedPath, _side);
                if (null != onodeSide && _points.Count > 0 && null == onodeSide.GetConnectedPin() && null == onodeSide.GetConnectedCPoint())
                {
                    OccNode.ConnectToPoint(Designer, onodeSide, _points[_points.Count - 1]);
                }
            }

            CreatedPath.UpdateCPRadius(true);

            if (UseWYSIWYG)
            {
                this.RestoreAlphaAll();
                CreatedPath.UpdateControlPoints(false); //restore temporary hidden points
                CreatedPath.Highlightable = CreatedPath.Selectable = true;
            }
            RenderControl();
            base.Finish();
        }

        public override void Break()
        {
            Designer.HighlightSet.SelectionChanged -= HighlightSet_SelectionChanged;
            Designer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;

            if (UseWYSIWYG && null != CreatedPath)
            {
                this.RestoreAlpha(CreatedPath);
            }

            UnregisterSelectHighlight();
            this.HelperType = Base3DConstructWithHelpers.HelperTypes.Nothing;
            CleanFaceOffsetHighlight();

            CleanCreatedObjects(true);
            _unDone = true;
            base.Break();
        }

        protected override void DetachAndRemoveOccurrences()
        {
            DetachAndRemove(_sortedOccs, false);
        }

        public override void Undo()
        {
            CleanCreatedObjects(false);
            base.Undo();
        }

        public override void Redo()
        {
            if (null != _cyl)
            {
                foreach (OccControlPoint cp in _points)
                {
                    CreatedPath.AddControlPointAndRelations(cp, _cyl);
                }
            }
            base.Redo();
        }

        public override void Dispose()
        {
            // Created points are disposed only when the command was broken; after Finish they
            // belong to the cable.
            if (_unDone)
            {
                if (null != _cyl)
                    _cyl.Dispose();

                this.GetCreatedControlPoints().ToList().ForEach((OccControlPoint p) =>
                    {
                        p.Dispose();
                        this.sortedCableSubpart.ControlPoints.RemoveOcc(p);
                    });
                _points.Clear();
            }
            base.Dispose();
        }

        #endregion

        #region Public Inherited Properties

        public override Base3DConstructWithHelpers.HelperTypes HelperType
        {
            get
            {
                return _helperType;
            }

            set
            {
                switch (value)
                {
                    case HelperTypes.Nothing:
                        // Settings are popped only when Face mode pushed them, which keeps every
                        // push matched by one pop.
                        if (HelperType != HelperTypes.Nothing)
                            Designer.CurrentView.HighLightSet.PopSettings();
                        break;

                    case HelperTypes.Face:
                        if (HelperType != HelperTypes.Face)
                        {
                            Designer.CurrentView.HighLightSet.PushSettings();
                            Designer.CurrentView.HighLightSet.FilterInstanceList.Clear();
                            Designer.CurrentView.HighLightSet.SelectionType = SelectionType.OC_3DShape;
                        }
                        break;

                    case HelperTypes.GridPlane:
                        break;

                    case HelperTypes.Edge:
                        break;
                }

                base.HelperType = value;
            }
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            return new List<ActionControlBase>();
        }

        protected override void SetUpActions()
        {
        }

        #endregion

        #region Public Members
        public void TryRemoveLastPoint()
        {

            if (!CanUndoLastPoint())
            {
                return;
            }

            UndoLastPoint();
        }

        /// <summary>
        /// Decides whether last point placement can be undone
        /// </summary>
        /// <returns>true if operation can be performed, <br/>
        /// otherwise false</returns>
        protected override bool CanUndoLastPoint()
        {
            // A top entity can always drop its last point. A subpart needs more than two points,
            // which keeps the first point and the one after it.
            return _points.Count > 2 || SubPart.IsTopEntity();
        }

        protected override void UndoLastPoint()
        {
            OccControlPoint polyP = GetLastPlacedPoint();
            if (null == polyP)
                return;
            base.UndoLastPoint();

            // Only plain intermediate points, or end points of a top entity, are offered for
            // deletion; any other point is only removed from the path.
            bool tryDelete = (polyP.GetType() == typeof(OccNonOrientedControlPoint)
                || (polyP.GetType() == typeof(OccEndPoint) && this.SubPart.IsTopEntity()));
            DestroyPoint(polyP, null, tryDelete);
            RenderControl();
        }

        protected override void OnControlPointDestroy(OccControlPoint cp, OccControlPoint pointToReplace = null)
        {
            if (null != cp)
                if (null != _points && _points.Contains(cp))
                    _points.Remove(cp);

            base.OnControlPointDestroy(cp, null);
        }
        #endregion

        #region Private Members
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return null;
        }

        /// <summary>
        /// Returns three points for cable configuration optimization.
        /// Point are selected from what has been already specified
        /// </summary>
        /// <returns>array of three points - p0,p1,p2</returns>
        public Point3[] Get3PointsForDimHelper_internal()
        {
            return Get3PointsForDimHelper();
        }
        /// <summary>
        /// Returns three points for cable configuration optimization.
        /// Point are selected from what has been already specified
        /// </summary>
        /// <returns>array of three points - p0,p1,p2</returns>
        protected override Point3[] Get3PointsForDimHelper()
        {
            //bug fix #35927
            if (SubPart.IsTopEntity())
            {
                if (_points.Count > 1)
                {
                    if (_InsertPoints)
                        return _points.Take(3).Reverse().Select(cp => cp.Center).ToArray();
                    else
                        return _points.GetLast(3).Select(cp => cp.Center).ToArray();
                }
            }
            else
            {
                if (_points.Count > 2)
                {
                    //last 3 pts from End
                    return _points.GetLast(3).Select(cp => cp.Center).ToArray();
                }
                else if (_points.Count > 1)
                {
                    // With only two points, the third point comes from the neighbour of the first
                    // point on the existing path it already lies on, taken from whichever end of
                    // that cylinder the first point sits at.
                    OccControlPath cyl = _points.First().GetTopPath_First() as OccControlPath;
                    if (null == cyl)
                        return null;
                    var cps = cyl.GetControlPoints(cyl.GetCylinderbyControlPoint(_points[0]).ID);
                    var startPt = cps[0].ID == _points[0].ID ? cps[1] : cps[cps.Count - 2];
                    return new[] { startPt, _points[0], _points[1] }.Select(cp => cp.Center).ToArray(); ;
                }
            }
            return null;
        }

        /// <summary>
        /// Get position for Dim Helper etc.
        /// </summary>
        protected override SnappedPositionData GetMouseWorldLoc(FMouseEventArgs E, R3DDimensionalHelper.DisplayStyle helperStyle)
        {
            if (HelperType == HelperTypes.Face)
            {
                return SnappedPositionData.FromHighlightedItem(_organizer, _faceOffset) ?? base.GetMouseWorldLoc(E, helperStyle);
            }
            else
            {
                return base.GetMouseWorldLoc(E, helperStyle);
            }
        }

        protected override Base3DOper CreateOperator()
        {
            OpD3DSimpleWithHelpers _op = this.CreateOperatorDim();
            _op.MouseClick_R += this._op_MouseClick_R;
            _op.MouseClick_L += this._op_MouseClick_L;
            return _op;
        }

        protected override void DestroyOperator()
        {
            if (_oper.ObjectIs<OpD3DSimple>())
            {
                ((OpD3DSimple)_oper).MouseClick_R -= this._op_MouseClick_R;
                ((OpD3DSimple)_oper).MouseClick_L -= this._op_MouseClick_L;
                DetachDimOperatorEvents((OpD3DSimple)_oper);
            }
            base.DestroyOperator();
        }

        protected override void op_MouseMove(object sender, FMouseEventArgs e)
        {
            base.op_MouseMove(sender, e);
            if (this.Designer == null)
                return;

            this.Designer.CurrentView.HighLightByMouse(e.WindowLoc);
            RenderControl();
        }

        private void _op_MouseClick_R(object sender, FMouseEventArgs e)
        {
            if (_endsWithDummyPin)
            {
                // With WYSIWYG the list also holds the temporary point that follows the mouse, so
                // one more point is needed before a dummy pin can end the path; the pin takes the
                // position of the last real point, skipping that temporary one.
                if (_points.CountAtLeast(UseWYSIWYG ? 3 : 2))
                {
                    Point3 pos = GetLastControlPoint(UseWYSIWYG ? 1 : 0).Center;
                    // The point at that position is destroyed first so the dummy pin takes its
                    // place instead of doubling it.
                    DestroyLastPoint(null);
                    OccDummyPin dm = OccDummyPin.CreateDummyPin(Designer, pos);
                    Designer.AddOccurrence(dm);
                    AddControlPoint(dm, UseWYSIWYG);
                    _points.Add(dm);
                    AddCreatedPointToSortedOccs(dm);
                    RenderControl();
                    Finish();
                    return;
                }
            }

            //WIRE CAN'T BE CONSTRUCTED BY MOUSE (2016-11 Requirement)
            if (CmdD3DCableConstructor.IsWire(this._subpart as BaseOccurrence))
                return;
            OccShieldWire shieldWire;
            if ((shieldWire = _subpart as OccShieldWire) != null &&
                CmdD3DPlaceCableForked.GetTermination<IOccPin>(shieldWire, _side, true, true) == null)
            {
                // Especially in the case of wires, the terminating pin needed to be set up
                // via the panel (no waay to guess the target contact point
                // Unfortunately, the check for a valid termination doesnt
                // find the termination if the UseWYSIWYG setting is false, resulting
                // in the endless "Place terminating pin"-sequence.
                // Hence if we havea situation as in the above if, we simply discard all unnecessary points
                if (UseWYSIWYG)
                {
                    // Only points after index 0 are destroyed, so the first point of the path
                    // stays in place.
                    for (int i = _points.Count - 1; i > 0; i--)
                        DestroyPoint(_points[i], null, true);
                }
            }
            else if (_points.CountAtLeast(UseWYSIWYG ? 2 : 1) && !_subpart.IsTopEntity() ||
                (_subpart.IsTopEntity() && CreatedPath.CPCount > (UseWYSIWYG ? 2 : 1) &&
                    (_InsertPoints ? !_points[(UseWYSIWYG ? 1 : 0)].IsTypeof<OccPointLeadingPart>()
                    : !_points[_points.Count - (UseWYSIWYG ? 2 : 1)].IsTypeof<OccPointLeadingPart>())))
            {
                // In WYSIWYG mode the last entry is the point that follows the mouse, not one the
                // user placed, so it is removed before the real end is taken.
                if (UseWYSIWYG)//last created point is "virtual"
                {
                    DestroyLastPoint(null); //destroys cable point attached to mouse..
                }

                // The end being built is the front of the list when points are inserted at the
                // beginning, otherwise the back.
                OccControlPoint end = _points[_InsertPoints ? 0 : _points.Count - 1];
                // When the parent supplied the first point and it is still the only one, that
                // point belongs to the forked wire, so it is left unconverted and the path keeps
                // no new end point.
                if (_firstPassedByParent && _points.Count == 1) //single configuration point - firstpoint is forked wire
                    end = null;//dont convert
                if (null != end)
                {
                    CmdD3DConvertPoint<OccEndPoint, R3DEndPoint> cmd
                        = new CmdD3DConvertPoint<OccEndPoint, R3DEndPoint>(this.Designer, end.ID, true, false);
                    cmd.Execute();
                    // The converted point replaces the old one at the same index so the order of
                    // _points stays the same as the order of the path.
                    _points[_points.IndexOf(end)] = cmd.PointTarget;
                    this.SortedControlPath.ControlPoints.RemoveOcc(cmd.PointFrom);
                    this.SortedControlPath.ControlPoints.Add(new SortedOccsControlPoint() { Occurrence = cmd.PointTarget });
                    cmd.Dispose();
                }
            }
            else
            {
                // A top entity that does not meet the conditions above is left open, so the right
                // click does not finish it.
                if (_subpart.IsTopEntity())
                    return;

                if (UseWYSIWYG)//last created point is "virtual"
                {
                    DestroyLastPoint(null); //destroys cable point attached to mouse..
                }
            }

            Finish();
        }
        //Left-Click
        private void _op_MouseClick_L(object sender, FMouseEventArgs e)
        {
            OccControlPoint highlightedPt = null;
            highlightedPt = CmdD3DPlaceCableBase.GetHighlightedPoint(Designer, HelperType, CanHighlightOcc);
            SnappedPositionData snapped = null;

            if (null == highlightedPt)
            {
                snapped = GetMouseWorldLoc(e, DimHelperStyle);
                // If nothing is highlighted, a new point is created at the snapped mouse position.
                highlightedPt = CreateControlPoint(snapped.Position, _cyl.Radius); //create the new pt immediately at desired position
            }

            HandlePointSelected(highlightedPt, snapped);
        }

        /// <summary>
        /// Handle the addition of a point from a mouse click or from occurrence selecton by the user, or by
        /// panel input from the associated command. The specified point is actually added to the cable's definition.
        /// </summary>
        /// <param name="occ">The selected or highlighted occurrence</param>
        /// <param name="snapped">Snap data (for constraint placement)</param>
        private void HandlePointSelected(BaseOccurrence occ, SnappedPositionData snapped = null)
        {
            OccControlPoint p = null;

            if (occ.ObjectIs<OccControlPoint>())
                p = (OccControlPoint)occ;
            else if (occ.ObjectIs<OccVirtualPin>())
                p = (occ as OccVirtualPin).MetaPin as OccControlPoint;

            if (null == p) return;

            // Picking a pin ends the path only when at least one real point already exists (the
            // WYSIWYG temporary point is not counted) and the pin is not already part of the path.
            bool endsOnPin = p is IOccPin && _points.Count > (UseWYSIWYG ? 1 : 0) && !_points.Contains(p);
            // When the path ends on a pin in WYSIWYG mode, the pin replaces the temporary mouse
            // point instead of being added after it.
            AddControlPoint(p, endsOnPin && UseWYSIWYG);

            if (null != snapped)
            {
                // In WYSIWYG the newly placed point is second from the end, because the temporary
                // mouse point follows it.
                CpConstraintHelper.CreatePointConstraint(GetPoint(UseWYSIWYG ? -2 : -1), snapped);
            }

            p.UpdateStyle();

            if (occ.ObjectIs<OccVirtualPin>() && CmdD3DCableConstructor.IsAsWire(CreatedPath))
            {
                OccNode n = CmdD3DCableConstructor.GetNodeBySide(Designer, CreatedPath, _side);
                OccNode.ConnectToPoint(Designer, n, occ, false);
            }

            if (endsOnPin)
            {
                Finish();
                return;
            }

            RealoadParentActions();
            RenderControl();
        }

        #endregion

        #region Public Static Members


        /// <summary>
        /// Gets the points this command has created, does not allow modification.
        /// </summary>
        private IEnumerable<OccControlPoint> GetCreatedControlPoints()
        {
            // Only points that are both in _points and in the sorted occurrences count as created
            // here, so pins and points that already existed are never removed.
            return _points.Intersect(SortedControlPath.ControlPoints.GetOccs<SortedOccurrences, OccControlPoint>());
        }

        private void CleanCreatedObjects(bool dispose)
        {
            if (_cyl == null)
                return;

            foreach (OccControlPoint ocp in GetCreatedControlPoints())
            {
                CreatedPath.RemoveControlPointAndRelations(ocp, _cyl);
                // On undo the points are detached and kept so Redo can add them again; on break
                // they are disposed.
                if (!dispose)
                {
                    ocp.DetachGraphics();
                    this._organizer.RemoveOccurrence(ocp);
                    continue;
                }
                ocp.Dispose();
            }
            CreatedPath.RemovePolycylinder(_cyl);
        }

        private void CleanFaceOffsetHighlight()
        {
            //restore the previous highlight settings
            this.Designer.CurrentView.HighLightSet.PopSettings();
        }

        //HELPERS

        /// <summary>
        /// Decide if an occurrence is a regular wire of some sort (T(Virtual/Shield)Wire is not a wire since it's constructed entirely automated)
        /// </summary>
        /// <param name="occ">occurrence</param>
        /// <returns>true if the occ represents a wire type, else false</returns>
        public static bool IsWire(BaseOccurrence occ)
        {
            return !(occ is OccShieldWire) && CmdD3DCableConstructor.IsAsWire(occ);
        }

        protected void AddControlPoint(OccControlPoint ocp, bool replaceLast)
        {
            ControlPathWYSIWYG.UpdateLastPointSelectability(this);

            ControlPathWYSIWYG.AddControlPoint(this, replaceLast, _cyl.Count == 0, ocp);

            SyncDimHelper();
        }

        /// <summary>
        /// Create a new control point (either start point or not)
        /// </summary>
        /// <param name="loc">Position</param>
        /// <param name="rad">Radius</param>
        /// <returns>created point</returns>
        private OccControlPoint CreateControlPoint(Point3 loc, float rad)
        {
            OccControlPoint newOCP;
            FlexColor col = this.Designer.Settings.ControlPointTakeoverColor ? (FlexColor)CreatedPath.Color : StudioSettings.Instance.DefaultColor;

            if (_points.Count == 0)
            {
                // The first point of an empty path becomes an end point and the points after it
                // become non-oriented points. The radius is scaled by the size ratio as a
                // percentage, so a ratio of 50 gives half the cylinder radius.
                newOCP = OccControlPoint.CreatePointOcc<OccEndPoint, R3DEndPoint>(Designer, loc, rad * 0.01f * this.Designer.Settings.ControlPointSizeRatio, col, this.ConstructionParent);
            }
            else
            {
                newOCP = OccControlPoint.CreatePointOcc<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(Designer, loc, rad * 0.01f * this.Designer.Settings.ControlPointSizeRatio, col, this.ConstructionParent);
            }
            AddCreatedPointToSortedOccs(newOCP);

            // In WYSIWYG the points placed by the user cannot be selected or highlighted, so
            // clicks do not land on them.
            newOCP.Selectable = newOCP.Highlightable = !UseWYSIWYG;
            return newOCP;
        }
        private void AddCreatedPointToSortedOccs(OccControlPoint ocp)
        {
            var scp = _sortedOccs as SortedOccsControlPath;
            if (scp.ControlPoints == null)
                scp.ControlPoints = new List<SortedOccurrences>();
            scp.ControlPoints.Add(ocp);
        }
        // used to obtain the neighbouring point (minus the offset of the selection temporary point)
        protected override OccControlPoint GetPoint(int index)
        {
            // Maps a negative offset to a count of points skipped from the end: -1 gives 0 (the
            // last point) and -2 gives 1. A non-negative index is counted from the start by adding
            // CPCount.
            index = (-1 * index) - 1;
            if (index < 0)
                index = index + this.CreatedPath.CPCount;
            return this.GetLastControlPoint(index);
        }


        /// <summary>
        /// skipCount counts from the end of the list, or from the front when _InsertPoints is set;
        /// null is returned when the list holds no more than skipCount points.
        /// </summary>
        private OccControlPoint GetLastControlPoint(int skipCount = 0)
        {
            //WYSIWYG - _lastPoint = NULL (only helper point - situation occurs at the very beginning). Deleting only help p.
            if (_points != null && _points.Count > skipCount)
            {
                if (!_InsertPoints)
                    return _points[_points.Count - skipCount - 1];
                else
                    return _points[skipCount];
            }
            else
            {
                return null;
            }
        }

        private void RealoadParentActions()
        {
            RaiseStateChanged(_cyl.Count);
        }

        //T775 link: Construction of Virtual Termination Wires and Single Wires is Automatic 
        //this method answers the question "is subpart asWire or Shield wire? - (this type of subpart's end has to be always connected to another subpart's end)"
        public static bool IsAsWire(BaseOccurrence occ)
        {
            return (occ is OccVirtualWire || occ is OccSingleWireBase);
        }

        public void ChangePoints(OccEndPoint oldPt, OccMultiLayerEndPoint newPt)
        {
            int idx = _points.IndexOf(oldPt);
            if (idx < 0)
                return;
            _points.RemoveAt(idx);
            _points.Insert(idx, newPt);
            SortedControlPath.ControlPoints.RemoveOcc(oldPt);
            SortedControlPath.ControlPoints.Add(new SortedOccsControlPoint() { Occurrence = newPt });
        }
        /// <summary>
        /// Adds a point to the designer's cable, as if the user had
        /// clicked at that point.  This method accounts for the AllowRelativeInput setting.
        /// If this setting is on, the specified position is taken as a delta off the 
        /// most recently specified point.
        /// </summary>
        /// <param name="position">The position to add a point to.</param>
        public void AddPointFromCmdPanel(Point3 position)
        {
            // Figure out the prior point's position:
            OccControlPoint priorPoint = GetLastControlPoint(UseWYSIWYG ? 1 : 0);
            Point3 priorPointPosition = priorPoint != null ? priorPoint.Center : Point3.Invalid;

            // If relative input is on, offset the specified point by the prior point:
            if (this.AllowRelativeInput)
                position = this.ComputeNextPoint(priorPointPosition, position.x, position.y);
            // Ignore two points in a row:
            if (Math3D.PointEqual(position, priorPointPosition))
                return;

            OccControlPoint lastPoint = GetLastControlPoint();
            if (UseWYSIWYG && lastPoint != null)
            {
                // In WYSIWYG the temporary point moves to the typed position before the new point
                // is added at the same place.
                lastPoint.Center = position;
                this.CreatedPath.UpdatePositionFromCP(lastPoint, OrientedPoint.Invalid);
            }

            bool changedRelInput = this.AllowRelativeInput;

            OccControlPoint newPoint = CreateControlPoint(position, _cyl.Radius);
            AddControlPoint(newPoint, false);
            // The parent actions and the helper are refreshed only if the relative-input setting
            // changed while the point was added.
            if (changedRelInput ^ this.AllowRelativeInput)
            {
                RealoadParentActions();
                SyncDimHelper();
            }
            RenderControl();
        }
        public static OccNode GetNodeBySide(FlexDesigner wsp, BaseOccurrence subpart, OccCablesSubpartGraph.SIDE side)
        {
            switch (side)
            {
                case OccCablesSubpartGraph.SIDE.Left:
                    return wsp.GetSlavedOccsFirstIs<OccNodeStart>(subpart) as OccNode;
                case OccCablesSubpartGraph.SIDE.Right:
                    return wsp.GetSlavedOccsFirstIs<OccNodeEnd>(subpart) as OccNode;
                default:
                    break;
            }

            return null;
        }

        private void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            if (HelperType == HelperTypes.Face)
                return;

            BaseOccurrence obCP = this.Designer?.SelectSet != null ? this.Designer.SelectSet.SelectedItem : null;
            if (this.CanHighlightOcc(obCP))
            {
                IOccPin pin = obCP as IOccPin;
                if (pin == null)
                {
                    pin = _organizer.GetSlavedOccsFirstIs<OccSuperPin>(obCP) as OccPin;
                }
                if (pin is BaseOccurrence)
                {
                    this.HandlePointSelected(pin as BaseOccurrence);
                }
            }
        }

        /// <summary>
        /// Decides whether occurrence can (should) be highlighted in this command
        /// or should not (can not). It uses Delegating callback declared
        /// in constructor
        /// </summary>
        /// <param name="occ">occurrence which could become highlighted</param>
        /// <returns>true if occurrence can be highlighted, <br/>
        /// false otherwise</returns>
        protected override bool CanHighlightOcc(BaseOccurrence occ)
        {
            IOccPin pin = occ as IOccPin;
            if (HelperType == HelperTypes.Face)
            {
                //highlight any pin EXCEPT those pins included in the cable being forked
                // (no sense to allow pin placement on original member pin)
                return (!(_fcableOccs.Contains(occ) || _points.Contains(occ) ||
                           (occ.ObjectIs<OccControlPoint>() && (null == pin || (EndsWithPoint(this.SubPart, pin) || !IsHighlightableOcc(Designer, _subpart, occ))))));

            }
            bool ret;

            if (null != _canHL)
                ret = _canHL(occ);
            else
                ret = IsHighlightableOcc(Designer, _subpart, occ);

            // Leading-part clips may also be highlighted, even when the callback rejects them.
            ret |= IsHighlightableClip(Designer, _subpart, occ);

            if (!ret)
                return false;

            if (pin == null)//Pin - bug fix #17779
            {
                pin = _organizer.GetSlavedOccsFirstIs<OccPin>(occ) as OccPin;
            }
            // Pins already used as an end of this cable, or mapped to the same connection pin,
            // cannot be picked again.
            return pin == null || (!(EndsWithPoint(this.SubPart, pin) || IsMappedToSameConnectionPin(this.SubPart, pin)));
        }

        protected override OccControlPoint GetDereferedOccurrence(BaseOccurrence occ)
        {
            return TryGetOnePin(occ);
        }

        /// <summary>
        /// Highlight Control Points and Specifies Pin
        /// </summary>
        /// <param name="subpart">cable or virtual wire</param>
        /// <param name="pin">pin on the end of the current subpart.GetTopCable()</param>
        /// <returns>false if it is a Device Termination (V1.7, in 2.0 change made:) or if is virtually connected</returns>
        private bool IsMappedToSameConnectionPin(IOccCablesSubpart subpart, IOccPin pin)
        {
            if (pin == null || subpart == null)
            {
                return false;
            }
            IOccPin topCableConnectedPin;
            IOccPin topCable2ConnectedPin;

            bool ret = false;
            // The list grows while it is walked, so every nested subpart is visited once it has
            // been appended.
            List<IOccCablesSubpart> occList = subpart.GetSubparts(false).ToList(); occList.Insert(0, subpart);
            for (int i = 0; i < occList.Count; i++)
            {
                topCableConnectedPin = CmdD3DPlaceCableForked.GetTerminationRecursive<IOccPin>(occList[i], OccCablesSubpartGraph.SIDE.Left, true, true);
                topCable2ConnectedPin = CmdD3DPlaceCableForked.GetTerminationRecursive<IOccPin>(occList[i], OccCablesSubpartGraph.SIDE.Right, true, true);

                if (topCableConnectedPin.IsTypeof<OccSuperPin>())
                {
                    ret |= IsPinMappedToSuperPin(pin, topCableConnectedPin as OccSuperPin);
                }

                if (topCable2ConnectedPin.IsTypeof<OccSuperPin>())
                {
                    ret |= IsPinMappedToSuperPin(pin, topCable2ConnectedPin as OccSuperPin);
                }

                if (pin.IsTypeof<OccSuperPin>())
                {
                    ret |= IsPinMappedToSuperPin(topCableConnectedPin, pin as OccSuperPin);
                    ret |= IsPinMappedToSuperPin(topCable2ConnectedPin, pin as OccSuperPin);
                }

                if (topCableConnectedPin.IsTypeof<OccConnectionPin>())
                {
                    ret |= (topCableConnectedPin == pin.ConnectionPin);
                }

                if (topCable2ConnectedPin.IsTypeof<OccConnectionPin>())
                {
                    ret |= (topCable2ConnectedPin == pin.ConnectionPin);
                }

                if (pin.IsTypeof<OccConnectionPin>())
                {
                    if (topCableConnectedPin != null)
                    {
                        ret |= topCableConnectedPin.ConnectionPin == pin;
                    }

                    if (topCable2ConnectedPin != null)
                    {
                        ret |= topCable2ConnectedPin.ConnectionPin == pin;
                    }
                }
                occList.AddRange(occList[i].GetSubparts(false));
            }
            return ret;
        }

        private bool IsPinMappedToSuperPin(IOccPin pin, OccSuperPin superpin)
        {
            foreach (var p in superpin.GetVirtualPins())
            {
                if (p == pin || (p.ConnectionPin == pin && pin != null))
                    return true;
            }
            return false;
        }

        private bool EndsWithPoint(IOccCablesSubpart subpart, IOccPin pin)
        {
            if (pin == null || subpart == null)
                return false;

            IOccPin topCableConnectedPin = CmdD3DPlaceCableForked.GetTerminationRecursive<IOccPin>(this.SubPart, OccCablesSubpartGraph.SIDE.Left, true, true);
            IOccPin topCable2ConnectedPin = CmdD3DPlaceCableForked.GetTerminationRecursive<IOccPin>(this.SubPart, OccCablesSubpartGraph.SIDE.Right, true, true);

            List<IOccPin> fixedPoints = new List<IOccPin>();
            IOccPin fpCandidate;
            List<IOccCablesSubpart> occList = subpart.GetSubparts(false).ToList();
            for (int i = 0; i < occList.Count; i++)
            {
                fpCandidate = CmdD3DPlaceCableForked.GetTermination<IOccPin>(occList[i], OccCablesSubpartGraph.SIDE.Left, true, true);
                if (fpCandidate != null && !fixedPoints.Contains(fpCandidate))
                {
                    fixedPoints.Add(fpCandidate);
                }
                fpCandidate = CmdD3DPlaceCableForked.GetTermination<IOccPin>(occList[i], OccCablesSubpartGraph.SIDE.Right, true, true);
                if (fpCandidate != null && !fixedPoints.Contains(fpCandidate))
                {
                    fixedPoints.Add(fpCandidate);
                }

                occList.AddRange(occList[i].GetSubparts(false));
            }

            // Both top-level terminations are added, and each pin is widened to its meta pin and
            // connection pin, so a match through any of those counts.
            fixedPoints = fixedPoints.Prepend(topCableConnectedPin, topCable2ConnectedPin).
                                        SelectMany(iop => iop == null ? new IOccPin[0] : new[] { iop, iop.MetaPin, iop.ConnectionPin }).
                                        WhereNotNull().Distinct().ToList();


            IOccPin topCablePinMeta = pin.MetaPin;
            IOccPin primaryOccConn = pin.ConnectionPin;

            return fixedPoints.Contains(pin)
                || (topCablePinMeta != null && fixedPoints.Contains(topCablePinMeta))
                || (primaryOccConn != null && fixedPoints.Contains(primaryOccConn));
        }
        /// <summary>
        /// Highlight Control Points and Specifies Pin
        /// </summary>
        public static bool IsHighlightableOcc(FlexDesigner wsp, IOccCablesSubpart subpart, BaseOccurrence occ)
        {
            return
                (occ.IsTypeof<OccSuperPin>()
                || (occ.IsTypeof<OccConnector>() && wsp.GetSlavedOccs<OccSuperPin, BaseOccurrence>(occ).Any())
                || occ.IsTypeof<OccConnectionPin>()
                || (IsAsWire(subpart as BaseOccurrence) &&                                           //T1838
                    (occ.IsTypeof<OccPin>()
                    || occ.ObjectIs<OccVirtualPin>()
                    || occ.ObjectIs<OccSpecialComponentBase>()
                    || occ.IsTypeof<OccDummyPin>()
                    || (occ.IsTypeof<OccConnector>() && (wsp.GetSlavedOccs<OccPin, BaseOccurrence>(occ).CountIs(1)))
                    )));
        }

        public bool IsHighlightableClip(FlexDesigner wsp, IOccCablesSubpart subpart, BaseOccurrence occ)
        {
            // Clips are offered only to a top entity that already has a point, and never clips
            // already attached to the subpart.
            if (!(subpart.IsTopEntity() && occ.IsTypeof<OccPointLeadingPart>() && _points.CountAtLeast(1)))
                return false;

            foreach (OccPointLeadingPart item in wsp.GetSlavedOccsIs<OccPointLeadingPart>(subpart as BaseOccurrence))
            {
                if (item.ID == occ.ID)
                {
                    return false;
                }
            }
            return true;
        }

        public string GetDescription(OccCablesSubpartGraph.SIDE side)
        {
            var desc = _subpart.IsTopEntity() ? LRS.Instance["Commands", "csdForkedPathTop", "T{0}"]
                                             : (side == OccCablesSubpartGraph.SIDE.Right) ? LRS.Instance["Commands", "csdForkedPathEnd", "E{0}"]
                                                                                        : LRS.Instance["Commands", "csdForkedPathStart", "S{0}"];
            desc = string.Format(desc, _subpart.Name);

            if (!IsWire(_subpart as BaseOccurrence))
            {
                desc = desc + " " + LRS.Instance["Commands", "RMB_finish", "RMB_finish"];
            }
            else if (_endsWithDummyPin)
            {
                desc = string.Format(LRS.Instance["Commands", "csdForkedPathNC", "NotConnected{0}"], _subpart.Name);
            }

            desc = desc +
                System.Environment.NewLine + LRS.Instance["Commands", "csdRemoveLastPoint",
                 "Remove last point using \"{0}\" key."].FormatMe(LRS.Instance.ShortCut(StudioSettings.Instance.KeyMap[MappableAction.RemoveLastPoint_Wsp]));

            return desc;
        }

        public override void DestroyLastPoint(OccControlPoint pointToReplace)
        {
            var lastcp = GetLastControlPoint();
            RedPillMod.Assert(null != lastcp, "dev.user", "Destroy last point: nothing to destroy... :-(", throwE: false);
            if (null == lastcp)
                return;

            if (null == pointToReplace)
            {
                CreatedPath.RemoveControlPointAndRelations(lastcp);
            }
            else
            {
                CreatedPath.SwapControlPoints(lastcp, pointToReplace);
                // The replacement is stored at the end currently being built.
                if (_InsertPoints)
                    _points.Insert(0, pointToReplace);
                else
                    _points.Add(pointToReplace);
            }
            if (_points.Contains(lastcp))
                _points.Remove(lastcp);
            this.sortedCableSubpart.ControlPoints.RemoveOcc(lastcp);
            lastcp.Dispose();
        }

        public override void AddControlPointToPath(OccControlPoint pointToAdd)
        {
            if (_InsertPoints)
            {
                if (pointToAdd.ObjectIs<OccPointLeadingPart>() && UseWYSIWYG)//this concerns evaluation temporary pointsetting
                {
                    // A leading-part point in WYSIWYG goes just inside the temporary point, which
                    // stays at the outer end of the path.
                    CreatedPath.InsertControlPointAndRelations(1, pointToAdd, _cyl);//try place first point one before
                    ControlPathWYSIWYG.SetRoundAlgorithmRadius(this, GetLastControlPoint());
                    _points.Insert(1, pointToAdd);
                }
                else
                {
                    CreatedPath.InsertControlPointAndRelations(0, pointToAdd, _cyl, true);
                    _points.Insert(0, pointToAdd);
                }
            }
            else
            {
                if (pointToAdd.ObjectIs<OccPointLeadingPart>() && UseWYSIWYG)//this concerns evaluation temporary pointsetting
                {
                    CreatedPath.InsertControlPointAndRelations(_points.Count - 1, pointToAdd, _cyl, true);
                    ControlPathWYSIWYG.SetRoundAlgorithmRadius(this, GetLastControlPoint());
                    _points.Insert(_points.Count - 1, pointToAdd);
                }
                else
                {
                    CreatedPath.AddControlPointAndRelations(pointToAdd, _cyl, true);
                    _points.Add(pointToAdd);
                }
            }
            this.BaseAddControlPointToPath(pointToAdd);
        }

        public override OccControlPoint CreateControlPoint(Point3 pos)
        {
            return CreateControlPoint(pos, _cyl.Radius);
        }

        #endregion
    }
}
