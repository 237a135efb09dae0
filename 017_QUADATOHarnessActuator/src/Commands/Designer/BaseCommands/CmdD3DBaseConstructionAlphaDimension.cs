/*
 * Adds a coordinate helper to point-by-point construction commands. The user can switch between
 * cartesian and polar input and between absolute and relative coordinates, and the mouse position
 * is snapped to an ortho or a radial grid before it becomes the dimension's end point. Subclasses
 * supply the recent construction points through Get3PointsForDimHelper, and grid alignment,
 * SyncDimHelper and next-point computation all read those points. The style is read back from the
 * dimension operator built by CreateOperatorDim, so with no such operator everything behaves as
 * cartesian. Each mode toggle re-syncs the helper, redraws and reloads the exposed actions.
 */
using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Workdesk;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Common;

using HelperTypes = QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes;
namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands {
    public abstract class CmdD3DBaseConstructionAlphaDimension : CmdD3DBaseConstructionAlpha {
        /// <summary>
        /// When set, mouse moves leave the dimension end alone while a non-face helper is in use
        /// and something is highlighted; see op_MouseMove.
        /// </summary>
        protected bool _syncDimensionToHighlightedOcc;
        /// <summary>
        /// True only while op_MouseMove is subscribed to the current operator, so DestroyOperator
        /// knows it has a handler to remove.
        /// </summary>
        bool _detachOpEvent;
        /// <summary>
        /// Set when CreateOperatorDim switched the radial grid out of FixedCount mode; only then
        /// does ToggleTemporaryFixedDistance change the grid mode.
        /// </summary>
        protected bool _tempFixDistance;
        /// <summary>
        /// Created once in SetUpActions_DimHelper and only in WYSIWYG mode, so they stay null
        /// otherwise.
        /// </summary>
        QUADATO.Harness.Common.Actions.Action actPolar, actCartesian, actRelative, actAbsolute;

        protected CmdD3DBaseConstructionAlphaDimension(FlexDesigner dsgn, BaseOccurrence occ) : base(dsgn, occ) {
            // Construction starts in relative mode, and the abs/rel radio shows this value.
            RelativeConstruction = true;
        }
        /// <summary>
        /// Null when the current operator has no dimension support; the members below check for
        /// that.
        /// </summary>
        protected virtual IDimensionOperator OperatorDim => Operator as IDimensionOperator;
        protected virtual bool AllowConstructionDimensions => IsInEnvironment(CmdRunEnv.Designer);
        protected virtual bool AllowRelativeInput { get => AllowConstructionDimensions; }
        public bool SyncStartEnd { get; set; }
        /// <summary>
        /// Puts the radial grid back into FixedCount mode, if this command switched it, before the
        /// base ends the command; Finish does the same.
        /// </summary>
        public override void Break() {
            ToggleTemporaryFixedDistance(false);
            base.Break();
        }
        public override void Finish() {
            ToggleTemporaryFixedDistance(false);
            base.Finish();
        }
        protected override List<ActionControlBase> CreateExposedActionList() {
            var list = base.CreateExposedActionList();
            if (AllowConstructionDimensions) {
                list.AddRange(CreateExposedActionList_DimHelper());
                // Cartesian input uses the point fields; polar input gets a distance field, an
                // angle field and its own OK button, all in the "aCoord" group.
                if (DimHelperStyle == R3DDimensionalHelper.DisplayStyle.Cartesian) list.AddRange(CreateExposedActions_InputPoint());
                else {
                    list.AddRange(CreateExposedActions_InputDistance("aCoord"));
                    list.AddRange(CreateExposedActions_InputAngle("aCoord"));
                    list.Add(new Primitives.ActionControls.ActionControl_OK_Button(actOK, "aCoord", "OK"));
                }
            }
            return list;
        }
        protected override void actOK_Execute(object sender, EventArgs e) {
            // In polar style the typed length and angle go into x and y of a point with z = 0,
            // which is passed to HandlePointInput; length 10 and angle 30 give (10, 30, 0).
            if (DimHelperStyle == R3DDimensionalHelper.DisplayStyle.Cartesian) base.actOK_Execute(sender, e);
            else {
                var NewPos = new Point3(ActHelper.ParseUpdateLength(actBoxRealLength, false), ActHelper.ParseUpdateAngle(actBoxRealAngle, InputActionHelper.AngleRounding.None), 0);
                HandlePointInput(NewPos);
            }
        }
        protected OpD3DSimpleWithHelpers CreateOperatorDim() {
            OpD3DSimpleWithHelpers op;
            if (AllowConstructionDimensions) {
                // With dimensions allowed, the radial-grid operator is used. A grid in FixedCount
                // mode is switched to FixedDistance for the command's run and switched back by
                // Break or Finish.
                op = new OpD3DSimpleWithDimHelpersRG(Wdsk);
                if (Wdsk.WorkdeskData.LocalRadialGrid.Mode == WdskRadialGridMode.FixedCount) {
                    _tempFixDistance = true; ToggleTemporaryFixedDistance(true);
                }
            } else {
                op = new OpD3DSimpleWithHelpers(Designer);
            }
            // Mouse tracking is wired only in WYSIWYG mode, and the flag pairs this subscription
            // with the removal in DestroyOperator.
            if (UseWYSIWYG) {
                op.MouseMove += op_MouseMove;
                _detachOpEvent = true;
            }
            op.HelperType = HelperType;
            return op;
        }
        protected void ToggleTemporaryFixedDistance(bool turnOnDistance) {
            // Does nothing unless this command changed the mode itself, so a grid the user had set
            // to FixedDistance is not forced to FixedCount.
            if (!_tempFixDistance) return;
            Wdsk.WorkdeskData.LocalRadialGrid.Mode = turnOnDistance ? WdskRadialGridMode.FixedDistance : WdskRadialGridMode.FixedCount;
        }
        protected void DetachDimOperatorEvents(OpD3DSimple op) {
            // The flag is cleared even when no handler was removed, so DestroyOperator does not
            // try again.
            if (UseWYSIWYG) op.MouseMove -= op_MouseMove;
            _detachOpEvent = false;
        }
        protected override void DestroyOperator() {
            // Must run before base.DestroyOperator, which sets _oper to null, after which the
            // handler could no longer be removed.
            if (_detachOpEvent && _oper.ObjectIs<OpD3DSimple>()) DetachDimOperatorEvents((OpD3DSimple)_oper);
            base.DestroyOperator();
        }
        protected virtual void op_MouseMove(object sender, FMouseEventArgs e) {
            // Skips the update while the sync flag is set, the helper type is not Face, and the
            // designer has at least one highlighted item.
            if (_syncDimensionToHighlightedOcc && HelperType != HelperTypes.Face && (Designer.HighlightSet.Count > 0)) return;
            UpdateLastPointPosition(sender, e);
        }
        protected virtual void UpdateLastPointPosition(object sender, FMouseEventArgs e) {
            // The snapped point, not the raw mouse position, becomes the dimension end and, for
            // path constructors, the preview's last point with no orientation vectors.
            var alignedPoint = UpdateAlignGrid(e);
            SetDimensionEnd(ref alignedPoint);
            if (this.ObjectIs<ICmdControlPathConstructorWYSIWYG>() && alignedPoint.IsValid()) 
                ControlPathWYSIWYG.UpdateLastPointPosition((ICmdControlPathConstructorWYSIWYG)this, new OrientedPoint(alignedPoint, Vector3Pair.Invalid));
        }
        protected virtual void SetDimensionEnd(ref Point3 p) {
            // Only a visible dimension is moved; the ref parameter lets overrides adjust the point
            // before the caller forwards it.
            if (OperatorDim != null && OperatorDim.DimensionVisible) OperatorDim.DimensionEnd = p;
        }
        protected Point3 UpdateAlignGrid(FMouseEventArgs e) {
            // Any non-cartesian style aligns to the radial grid; cartesian aligns to the ortho
            // grid.
            if (DimHelperStyle != R3DDimensionalHelper.DisplayStyle.Cartesian) return UpdateAlignRadialGrid(e);
            return AlignOrthoGrid(e);
        }
        Point3 AlignOrthoGrid(FMouseEventArgs e) => GetMouseWorldLoc(e, R3DDimensionalHelper.DisplayStyle.Cartesian).Position;
        protected Point3 UpdateAlignRadialGrid(FMouseEventArgs e) {
            // The clip location is preferred when valid, and z is set to 0 so alignment happens in
            // the XY plane.
            Point3 alignPoint = e.ClipLoc.IsValid() ? e.ClipLoc : e.WorldLoc;
            alignPoint.z = 0;
            // Without a workdesk or with the global grid disabled, the flattened mouse point is
            // returned without snapping.
            if (Wdsk == null || Wdsk.WorkdeskData == null || !Wdsk.WorkdeskData.GlobalGrid.Enabled) return alignPoint;
            var g = Wdsk.WorkdeskData.LocalRadialGrid;
            g.Visible = true;
            var dimPoints = Get3PointsForDimHelper();
            Point3 gridCenter = g.GridCenter;
            Point3 mPos = alignPoint;
            // With exactly one point the grid keeps its current center; only the zero-point and
            // two-or-more cases move it.
            var numDimPoints = dimPoints == null ? 0 : dimPoints.Length;
            if (numDimPoints == 0) { alignPoint = AlignOrthoGrid(e); gridCenter = alignPoint; } //ortho grid for the very first point
            else if (numDimPoints > 1) gridCenter = dimPoints[numDimPoints - 2]; //switch into circs grid
            // The guide point sets the grid's reference direction: with three or more points it is
            // the first point, otherwise a point CircsDistance along +X from the center. For
            // points p0, p1, p2 the grid centers on p1 with p0 as guide.
            Vector3 guideVect = (float)g.CircsDistance.NumVal * Vector3.UnitX;
            Point3 guidePoint = (numDimPoints > 2) ? dimPoints[0] : gridCenter + guideVect;
            // The unsnapped mouse position is aligned here; in the zero-point case the ortho snap
            // served only as the grid center, and its value is overwritten.
            alignPoint = g.UpdateGridAndAlign(gridCenter, guidePoint, mPos);
            return alignPoint;
        }
        protected void UpdateRadialGrid() {
            if (Wdsk == null || Wdsk.WorkdeskData == null || !Wdsk.WorkdeskData.GlobalGrid.Enabled) return;
            var dimPoints = Get3PointsForDimHelper();
            // Needs at least three points. It recenters the grid on the second-to-last point with
            // the first as guide, passes the center itself as the point to align and discards the
            // result.
            if (dimPoints == null || dimPoints.Length < 3) return;
            var n = dimPoints.Length;
            var gridCenter = dimPoints[n - 2];
            Wdsk.WorkdeskData.LocalRadialGrid.UpdateGridAndAlign(gridCenter, dimPoints[0], gridCenter);
        }
        /// <summary>
        /// When false, cartesian input is taken as absolute coordinates by ComputeNextPoint and the
        /// helper is anchored at the origin by SyncDimHelper.
        /// </summary>
        internal virtual bool RelativeConstruction { get; set; }
        protected R3DDimensionalHelper.DisplayStyle DimHelperStyle {
            // Falls back to Cartesian without a dimension operator, and the setter then does
            // nothing.
            get => OperatorDim == null ? R3DDimensionalHelper.DisplayStyle.Cartesian : OperatorDim.DisplayStyle;
            set { if (OperatorDim != null) OperatorDim.DisplayStyle = value; }
        }
        protected override void SetUpActions() {
            SetUpActions_DimHelper();
            base.SetUpActions();
        }
        /// <summary>
        /// Callers read [0] and [1] as the reference direction and the last two entries as the
        /// previous and current point, and accept null or shorter arrays.
        /// </summary>
        protected abstract Point3[] Get3PointsForDimHelper();
        IEnumerable<ActionControlBase> CreateExposedActionList_DimHelper() {
            var actList = new List<ActionControlBase>();
            // Empty outside WYSIWYG mode, where the radio actions are never created.
            if (!UseWYSIWYG) return actList;
            actList.Add(ActHelper.CreateRadio(actCartesian, "cSystem", "cartesian", DimHelperStyle == R3DDimensionalHelper.DisplayStyle.Cartesian));
            actList.Add(ActHelper.CreateRadio(actPolar, "cSystem", "polar", DimHelperStyle == R3DDimensionalHelper.DisplayStyle.Polar));
            // The abs/rel pair is offered only when relative input is allowed, which by default
            // follows AllowConstructionDimensions.
            if (!AllowRelativeInput) return actList;
            actList.Add(ActHelper.CreateRadio(actAbsolute, "absrel", "abs", !RelativeConstruction));
            actList.Add(ActHelper.CreateRadio(actRelative, "absrel", "rel", RelativeConstruction));
            return actList;
        }
        void SetUpActions_DimHelper() {
            if (UseWYSIWYG) {
                // The null checks stop repeated setups from creating and registering duplicate
                // actions.
                if (actAbsolute == null) { actAbsolute = new QUADATO.Harness.Common.Actions.Action(); actAbsolute.Name = "absAng"; actAbsolute.Text = "#Absolute"; actAbsolute.Execute += actAbsolute_Execute; _actionListProvider.AddAction(actAbsolute); }
                if (actRelative == null) { actRelative = new QUADATO.Harness.Common.Actions.Action(); actRelative.Name = "relAng"; actRelative.Text = "#Relative Coords"; actRelative.Execute += actRelative_Execute; _actionListProvider.AddAction(actRelative); }
                if (actPolar == null) { actPolar = new QUADATO.Harness.Common.Actions.Action(); actPolar.Name = "polar"; actPolar.Text = "#Polar"; actPolar.Execute += actPolar_Execute; _actionListProvider.AddAction(actPolar); }
                if (actCartesian == null) { actCartesian = new QUADATO.Harness.Common.Actions.Action(); actCartesian.Name = "cart"; actCartesian.Text = "#Cartesian"; actCartesian.Execute += actCartesian_Execute; _actionListProvider.AddAction(actCartesian); }
            }
            // Distance and angle inputs are set up in every mode, unlike the four radio actions.
            SetUpActions_InputDistance();
            SetUpActions_InputAngle();
        }
        void actCartesian_Execute(object sender, EventArgs e) {
            // Switching to cartesian keeps the current abs/rel choice.
            DimHelperStyle = R3DDimensionalHelper.DisplayStyle.Cartesian;
            SyncDimHelper();
            RenderControl();
            ReloadActions();
        }
        void actPolar_Execute(object sender, EventArgs e) {
            // Choosing polar always forces relative mode and hides the radial grid.
            RelativeConstruction = true;
            DimHelperStyle = R3DDimensionalHelper.DisplayStyle.Polar;
            SyncDimHelper();
            Wdsk.WorkdeskData.LocalRadialGrid.Visible = false;
            RenderControl();
            ReloadActions();

        }
        void actRelative_Execute(object sender, EventArgs e) {
            RelativeConstruction = true;
            // Each toggle re-syncs the helper to the new mode, redraws and reloads the action list
            // so the radios show the new state.
            SyncDimHelper();
            RenderControl();
            ReloadActions();
        }
        void actAbsolute_Execute(object sender, EventArgs e) {
            RelativeConstruction = false;
            SyncDimHelper();
            RenderControl();
            ReloadActions();
        }
        void UpdateLabels() {
            // Polar style renames only the abs/rel radios; cartesian also switches the X/Y labels
            // to dX/dY in relative mode.
            if (DimHelperStyle == R3DDimensionalHelper.DisplayStyle.Polar) {
                actAbsolute.Text = "## Absolute Angle";
                actRelative.Text = "## Relative Angle";
                return;
            }
            actAbsolute.Text = "## Absolute Coords";
            actRelative.Text = "## Relative Coords";
            if (RelativeConstruction) {
                actLabelX.Text = "## dX:";
                actLabelY.Text = "## dY:";
            } else {
                actLabelX.Text = "## X:";
                actLabelY.Text = "## Y:";
            }
        }
        protected void SyncDimHelper() {
            // Does nothing outside WYSIWYG mode or without a dimension operator, and leaves the
            // dimension's visibility as it was.
            if (!UseWYSIWYG || OperatorDim == null) return;
            var dimPoints = Get3PointsForDimHelper();
            // The dimension is hidden when there are too few points: polar needs two, a previous
            // and a last point, while cartesian needs one.
            if (!Operator.ObjectIs<IDimensionOperator>() || dimPoints == null ||
                (dimPoints.Length < 2 && OperatorDim.DisplayStyle == R3DDimensionalHelper.DisplayStyle.Polar) ||
                (dimPoints.Length == 0 && OperatorDim.DisplayStyle == R3DDimensionalHelper.DisplayStyle.Cartesian)) {
                OperatorDim.DimensionVisible = false;
                return;
            }
            OperatorDim.DimensionVisible = true;
            Vector3 initVector;
            // The reference direction is +X, except for relative polar input with three or more
            // points, where it is built from the first two points and normalized.
            if (!RelativeConstruction || DimHelperStyle == R3DDimensionalHelper.DisplayStyle.Cartesian) initVector = Vector3.UnitX;
            else initVector = dimPoints.Length > 2 ? new Vector3(dimPoints[0], dimPoints[1]).ToNormalized() : Vector3.UnitX;
            Point3 prevPoint;
            // Absolute cartesian input measures from the origin; otherwise it measures from the
            // second-to-last point, or from Invalid when there is one point. Relative polar with
            // points a, b, c gives prev b, last c and a reference direction from a and b.
            if (DimHelperStyle == R3DDimensionalHelper.DisplayStyle.Cartesian && !RelativeConstruction) prevPoint = Point3.Zero;
            else prevPoint = dimPoints.Length > 1 ? dimPoints[dimPoints.Length - 2] : Point3.Invalid;
            Point3 lastPoint = dimPoints[dimPoints.Length - 1];
            OperatorDim.SetDimHelper(prevPoint, lastPoint, initVector, DimHelperStyle);
        }
        protected Point3 ComputeNextPoint(Point3 fromPoint, params float[] vals) {
            // An invalid start point gives Invalid.
            if (!fromPoint.IsValid()) return Point3.Invalid;
            if (DimHelperStyle == R3DDimensionalHelper.DisplayStyle.Cartesian) {
                // Missing values default to 0, so vals (5) gives delta (5, 0, 0). In absolute mode
                // that delta is the result itself; in relative mode only x and y are passed on.
                Point3 delta = new Point3(vals.Length > 0 ? vals[0] : 0, vals.Length > 1 ? vals[1] : 0, vals.Length > 2 ? vals[2] : 0);
                if (RelativeConstruction) return ComputeNextPointCart(fromPoint, delta);
                else return delta;
            }
            // Polar reads vals as distance and then angle, each 0 when missing.
            return ComputeNextPointPolar(fromPoint, vals.Length > 0 ? vals[0] : 0, vals.Length > 1 ? vals[1] : 0);
        }
        Point3 ComputeNextPointCart(Point3 fromPoint, Point3 delta) {
            // Without a dimension operator, both helpers return the start point unchanged.
            if (OperatorDim != null) return OperatorDim.ComputePointCart(fromPoint, delta.x, delta.y);
            return fromPoint;
        }
        Point3 ComputeNextPointPolar(Point3 fromPoint, float dist, float ang) {
            if (OperatorDim != null) return OperatorDim.ComputePointPolar(fromPoint, dist, ang);
            return fromPoint;
        }
    } //class CmdD3DBaseConstructionAlphaDimension
} //namespace
