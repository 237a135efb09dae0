/*
 * Builds a bundle path from left clicks, where a click on an existing bundle or twist first
 * inserts a non-oriented control point into it and then splits that bundle at the new point. A
 * click on an end point converts it to a shared point, while shared points and leading-part points
 * are taken as they are, and a click in free space creates a new control point. Each click goes
 * through selection into HandleLMouse, which chooses a slot (0 for the start, 1 for the end) in
 * the parallel arrays. It records the subcommands it runs as start-side or end-side fields. Undo
 * and Redo replay those subcommands in opposite orders, and choosing an end point finishes the
 * command. Mouse moves over a bundle show a ghost preview of the bundle with the extra point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using CpFactory = QUADATO.Harness.Actuator.Commands.Designer.CmdD3DAddControlPointDynamic<QUADATO.Harness.ProjectCore.Occurrences.Designer.OccNonOrientedControlPoint, QUADATO.Harness.Graphics.Renderables.Lib3D.R3DNonOrientedControlPoint>;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Place-bundle command whose first and last points may be inserted directly into existing
    /// bundles.
    /// </summary>
    public class CmdD3DPlaceBundleDirectly : CmdD3DPlaceBundle
    {
        /// <summary>
        /// Draws and clears the ghost preview of the hovered bundle. It is built from the workspace
        /// cast to FlexWorkdesk, so it gets null when the workspace is some other organizer.
        /// </summary>
        private readonly GhostCylindricalPathHelper _ghostCylindricalPath;

        private const int InvalidIndex = -1;
        /// <summary>
        /// Size of every per-end array below: slot 0 holds start-point data and slot 1 holds
        /// end-point data.
        /// </summary>
        private const int NumberOfEndPoints = 2;

        /// <summary>
        /// Slot picked by HandleLMouse: 0 while the path has no control points, otherwise 1. For
        /// example, CPCount 0 gives 2-2 = 0, and CPCount 3 gives 2-1 = 1.
        /// </summary>
        private int _endPointNumber;

        /// <summary>
        /// Point or segment index the operator reported on the clicked cylinder, stored per slot
        /// for PlaceControlPoint; InvalidIndex until a bundle is clicked.
        /// </summary>
        protected int[] Indicies;
        protected R3DPolycylinderBendChecking[] Polycylinders;
        protected OccControlPath[] Paths;
        protected OccControlPoint[] EndPoints;
        /// <summary>
        /// When false, BeforeAwakeSuspend returns without detaching or undoing anything; the
        /// constructor sets it true.
        /// </summary>
        protected bool BeforeAwakeSuspendMethodReadyToUse;
        /// <summary>
        /// Subcommand per slot that inserted a control point into an existing bundle; it stays null
        /// when that end was not placed on a bundle.
        /// </summary>
        protected CpFactory[] PlaceControlPointCommands;

        public CmdD3DPlaceBundleDirectly(FlexBaseOrganizer workspace, CmdRunEnv environment)
            : base(workspace, environment)
        {
            _ghostCylindricalPath = new GhostCylindricalPathHelper(workspace as FlexWorkdesk);

            Indicies = new[] { InvalidIndex, InvalidIndex };
            Polycylinders = new R3DPolycylinderBendChecking[NumberOfEndPoints];
            Paths = new OccControlPath[NumberOfEndPoints];
            EndPoints = new OccControlPoint[NumberOfEndPoints];
            PlaceControlPointCommands = new CpFactory[NumberOfEndPoints];

            BeforeAwakeSuspendMethodReadyToUse = true;
        }

        public override void Undo()
        {
            // Both endpoint variables stay null when no path was created; they are read before any
            // subcommand is undone, so they reflect the path as placed.
            DisableTreeViewUpdate();
            OccOrientedControlPoint existingStart = null, existingEnd = null;

            if (CreatedPath is not null)
            {
                CreatedPath.GetRealEndPoints(out existingStart, out existingEnd);
            }

            // Undo runs in the reverse of Redo's order: end-side split and convert, end insertion,
            // then start-side split and convert, start insertion.
            _splitCmdE?.Undo();
            _cmdConvertE?.Undo();

            PlaceControlPointCommands[1]?.Undo();

            _splitCmdS?.Undo();
            _cmdConvertS?.Undo();

            PlaceControlPointCommands[0]?.Undo();

            // Radii of special components and dummy pins are refreshed only while the path is
            // still attached to an organizer, before it is detached below.
            if (CreatedPath?.ParentOrganizer != null)
            {
                CreatedPath.UpdateCPRadius<OccSpecialComponentBase>(/*updateSpecComps*/ true, /*undoing*/ true);
                CreatedPath.UpdateCPRadius<OccDummyPin>(/*updateDummyPins*/ true, /*undoing*/ true);
            }

            // After the path is removed, the points that the splits created and the points the
            // conversions started from are recoloured and resized.
            DetachAndRemove(SortedControlPath, true, true);
            if (_splitCmdE != null)
            {
                ((OccControlPoint)SelfControler<BaseOccurrence>.FindInstance(_splitCmdE.PointID)).UpdateColorRadius(true);
            }

            if (_splitCmdS != null)
            {
                ((OccControlPoint)SelfControler<BaseOccurrence>.FindInstance(_splitCmdS.PointID)).UpdateColorRadius(true);
            }

            // Undo refreshes each conversion's source point (PointFrom), while Redo refreshes its
            // target point (PointTarget).
            _cmdConvertE?.PointFrom.UpdateColorRadius(true);
            _cmdConvertS?.PointFrom.UpdateColorRadius(true);

            if ((existingStart != null) && existingStart.IsTypeof<OccSharedPoint>())
            {
                existingStart.UpdateColorRadius(true);
            }

            if ((existingEnd != null) && existingEnd.IsTypeof<OccSharedPoint>())
            {
                existingEnd.UpdateColorRadius(true);
            }

            EnableTreeViewUpdate();
            // Marks the command as undone; Redo clears it again.
            _unDone = true;
            RenderControl();
        }

        public override void Redo()
        {
            DisableTreeViewUpdate();
            // Clears the selection so it cannot refer to occurrences that were removed by Undo.
            _graphicsControl.SelectSet.Clear();

            // Replays in forward order: start insertion, start split or convert, end insertion,
            // then attaching the sorted path, and only after that the end split or convert.
            PlaceControlPointCommands[0]?.Redo();
            _splitCmdS?.Redo();
            _cmdConvertS?.Redo();
            PlaceControlPointCommands[1]?.Redo();

            AddAndAttach(SortedControlPath, this.ParentRenderable, true);
            _splitCmdE?.Redo();
            _cmdConvertE?.Redo();

            // Relations are restored only if a snapshot was taken.
            if (_RelSnapshot != null)
            {
                this.Designer.RestoreRelationSnapshotOcc(_RelSnapshot);
            }

            if (CreatedPath?.ParentOrganizer != null)
            {
                CreatedPath.UpdateCPRadius<OccSpecialComponentBase>(/*updateSpecComps*/ true, /*undoing*/ false);
                CreatedPath.UpdateCPRadius<OccDummyPin>(/*updateDummyPins*/ true, /*undoing*/ false);
            }

            if (_splitCmdS != null)
            {
                ((OccControlPoint)SelfControler<BaseOccurrence>.FindInstance(_splitCmdS.PointID)).UpdateColorRadius(true);
            }

            if (_splitCmdE != null)
            {
                ((OccControlPoint)SelfControler<BaseOccurrence>.FindInstance(_splitCmdE.PointID)).UpdateColorRadius(true);
            }

            _cmdConvertS?.PointTarget.UpdateColorRadius(true);
            _cmdConvertE?.PointTarget.UpdateColorRadius(true);

            if (CreatedPath is not null)
            {
                CreatedPath.GetRealEndPoints(out var cp1, out var cp2);

                if ((cp1 != null) && cp1.IsTypeof<OccSharedPoint>())
                {
                    cp1.UpdateColorRadius(true);
                }

                if ((cp2 != null) && cp2.IsTypeof<OccSharedPoint>())
                {
                    cp2.UpdateColorRadius(true);
                }
            }

            EnableTreeViewUpdate();
            RenderControl();
            _unDone = false;
        }

        /// <summary>
        /// Cancels the work in progress: detaches the pending occurrences, then undoes the bundle
        /// insertions from the end slot down to the start slot.
        /// </summary>
        protected override void BeforeAwakeSuspend()
        {
            if (!BeforeAwakeSuspendMethodReadyToUse)
            {
                return;
            }

            DetachAndRemove(/*occs=*/OccsToDetach);
            for (int index = NumberOfEndPoints - 1; index >= 0; index--)
            {
                PlaceControlPointCommands[index]?.Undo();
            }

            RenderControl();
        }

        public override void Break()
        {
            // Ghost geometry is removed before the base class ends the command, so no preview is
            // left in the view.
            _ghostCylindricalPath.CleanUpGhosts();
            base.Break();
        }

        public override void Finish()
        {
            _ghostCylindricalPath.CleanUpGhosts();
            base.Finish();
        }

        public override void Dispose()
        {
            // Disposes the insertion subcommands end slot first, mirroring the undo order.
            for (int index = NumberOfEndPoints - 1; index >= 0; index--)
            {
                PlaceControlPointCommands[index]?.Dispose();
            }

            base.Dispose();
        }

        protected override void UndoLastPoint()
        {
            base.UndoLastPoint();

            // If undo deletes last cp and first cp fictitious, undo and delete it!
            if (CreatedPath.CPCount == 0 && PlaceControlPointCommands[0] != null)
            {
                PlaceControlPointCommands[0].Undo();
                PlaceControlPointCommands[0].Dispose();
                // Clearing the slot makes Undo, BeforeAwakeSuspend and Dispose skip it, and a
                // later start click on a bundle creates a fresh insertion.
                PlaceControlPointCommands[0] = null;
            }

            RenderControl();
        }

        /// <summary>
        /// Uses a highlighter that filters hover targets through ShowHlPoint and routes left click,
        /// right click and move events to this command.
        /// </summary>
        protected override Base3DOper CreateOperator()
        {
            var tmpOper = new OpD3DHighlightPathSegmentPointDim(this.Designer, ShowHlPoint);

            tmpOper.MouseClick_L +=  op_MouseClick_L;
            tmpOper.MouseClick_R +=  op_MouseClick_R;
            tmpOper.MouseMove    +=  op_MouseMove;

            return tmpOper;
        }

        /// <summary>
        /// Passes the hovered occurrence through only when CanHighlight accepts it, otherwise
        /// returns null so nothing is highlighted.
        /// </summary>
        protected virtual BaseOccurrence ShowHlPoint(OpD3DHighlightPathBase.HighlightOccEventArgs occ) =>
            CanHighlight(occ) ? occ : null;

        /// <summary>
        /// By default only OccBundle is accepted as a path to place points on; derived commands can
        /// widen this by overriding it.
        /// </summary>
        protected virtual bool IsAllowedPath(BaseOccurrence occ) =>
            occ is OccBundle;

        protected override bool CanHighlight(BaseOccurrence occ) =>
            IsAllowedPath(occ) || base.CanHighlight(occ);

        /// <summary>
        /// Returns a fresh command for the same designer and environment; no per-end state is
        /// carried over.
        /// </summary>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            var tmpCmdResult = new CmdD3DPlaceBundleDirectly(this.Designer, RuntimeEnvironment);
            return tmpCmdResult;
        }
        
        #region Commands

        protected override void UpdateLastPointPosition(object sender, FMouseEventArgs e)
        {
            // Later steps override earlier ones: the grid-aligned mouse position, then the centre
            // of a highlighted control point, then the operator's position when an object is
            // selected and there is no workdesk.
            var position = UpdateAlignGrid(e);

            if (this.Designer.HighlightSet.SelectedItem is OccControlPoint hlControlPoint)
            {
                position = hlControlPoint.Center;
            }

            if (InnerOper.IsAnyObjectSelected && (Wdsk is null))
            {
                position = InnerOper.PointPosition;
            }

            SetDimensionEnd(ref position);
  
            // The rubber-band last point moves only if this command implements the WYSIWYG
            // interface and the position is valid.
            if (this is ICmdControlPathConstructorWYSIWYG selfWYSIWYG && position.IsValid())
            {
                ControlPathWYSIWYG.UpdateLastPointPosition(this, new OrientedPoint(position, Vector3Pair.Invalid));
            }
        }

        protected override void op_MouseMove(object sender, FMouseEventArgs e) 
        {
            UpdateLastPointPosition(sender, e);
            // Without a workdesk the ghost preview is skipped, and only the last-point update
            // above runs.
            if (Wdsk == null) 
            { 
                return; 
            }

            if (InnerOper == null || InnerOper.HighlightSet == null)
            {
                return;
            }

            // Old ghosts are cleared before the checks below, so leaving a bundle removes its
            // preview even when no new one is drawn.
            _ghostCylindricalPath.CleanUpGhosts();

            var isAlignRadialGridEnabled = Wdsk.WorkdeskData != null && Wdsk.WorkdeskData.GlobalGrid.Enabled;
            var mouseOveredObject        = InnerOper.HighlightSet.SelectedItem as OccBundle;

            if (mouseOveredObject == null)
            {
                return;
            }

            var mouseOveredCylinder = InnerOper.Cylinder;

            if (mouseOveredCylinder == null)
            {
                return;
            }

            // The first control point of the hovered cylinder supplies the interpolation radius
            // for the ghost path.
            var mouseOveredControlPoints = mouseOveredObject.GetControlPoints(mouseOveredCylinder.ID);

            if (mouseOveredControlPoints == null || 
                mouseOveredControlPoints.Count == 0 || 
                mouseOveredControlPoints.First() == null)
            {
                return;
            }

            var list = new List<OccControlPath> { mouseOveredObject };
            // The ghost gets an extra point at the operator's point index, at the grid-aligned
            // position when the global grid is on and at the operator's position otherwise.
            _ghostCylindricalPath.SetUpGhostPathsWithAdditionalControlPoint(InnerOper.PointIndex,
                                                                            isAlignRadialGridEnabled ? UpdateAlignGrid(e)
                                                                                                     : InnerOper.PointPosition,
                                                                            mouseOveredControlPoints.First().PathInterpolationRadius,
                                                                            mouseOveredCylinder,
                                                                            list);

            _ghostCylindricalPath.UpdateSelectedPointPosition(isAlignRadialGridEnabled ? UpdateAlignGrid(e) : InnerOper.PointPosition);
            _ghostCylindricalPath.UpdateGhostControlPointsPositions();
        }

        protected override void op_MouseClick_L(object sender, FMouseEventArgs e)
        {
            // HandleLMouse runs only if selecting by mouse left the control point count unchanged,
            // the click was not cancelled, and at most one item is selected.
            int cpCountOld = CreatedPath.CPCount;
            this.Designer.CurrentView.SelectByMouse(e.WindowLoc);

            if (!_cancelMClick && (cpCountOld == CreatedPath.CPCount) && this.Designer.SelectSet.Count <= 1)
            {
                HandleLMouse(this.Designer.SelectSet.SelectedItem, GetMouseWorldLoc(e, DimHelperStyle));
            }

            // The selection-changed notification is raised with _skipSSevent set, so handlers that
            // check the flag can tell this call apart; the cancel flag then resets for the next
            // click.
            _skipSSevent = true;
            this.Designer.SelectSet.OnSelectionChanged(null);
            _skipSSevent = false;
            _cancelMClick = false;
        }
        
        protected override SnappedPositionData GetMouseWorldLoc(FMouseEventArgs eventArguments, R3DDimensionalHelper.DisplayStyle helperStyle)
        {
            // With nothing selected by the operator, the normal snapped position is used.
            if (!InnerOper.IsAnyObjectSelected)
            {
                return base.GetMouseWorldLoc(eventArguments, helperStyle);
            }

            // The location stays Point3.Invalid when the operator has no cylinder, and it is the
            // point on the cylinder otherwise.
            var location = Point3.Invalid;
            if (InnerOper.Cylinder != null)
            {
                location = InnerOper.PointPosition;
            }

            // In the PushNoRadial environment, a radial helper replaces the coordinates with the
            // radial grid position, while a Cartesian helper falls back to the base result.
            if (IsInEnvironment(CmdRunEnv.PushNoRadial) && helperStyle == R3DDimensionalHelper.DisplayStyle.Radial)
            {
                location.Coordinates = UpdateAlignRadialGrid(eventArguments);
            }
            
            if (IsInEnvironment(CmdRunEnv.PushNoRadial) && helperStyle == R3DDimensionalHelper.DisplayStyle.Cartesian)
            {
                return base.GetMouseWorldLoc(eventArguments, helperStyle);
            }
            
            // Returns only a translation to the location, with no rotation.
            return new SnappedPositionData { Transformation = Matrix4.FromTranslation(location.ToVector3()) };
        }

        protected override void HandleLMouse(BaseOccurrence occ, SnappedPositionData snapped)
        {
            _endPointNumber = (CreatedPath.CPCount == NumberOfEndPoints-2) ? NumberOfEndPoints-2 : NumberOfEndPoints-1;

            OccControlPoint pointOcc = null;
            _isLastCp = false;
            _cpCreated = false;

            // A click on a bundle or twist stores the cylinder and index in the current slot and
            // inserts a point there; occ becomes the inserted point, or null if the insertion
            // failed.
            if (occ.IsTypeof<OccBundle>() || occ.IsTypeof<OccTwist>())
            {
                Polycylinders[_endPointNumber] = InnerOper.Cylinder;
                Indicies[_endPointNumber] = InnerOper.PointIndex;

                occ = PlaceControlPoint(snapped.Position);
            }

            occ = TryGetClipPoint(occ);
            // A non-oriented point that belongs to a bundle splits that bundle at the point; the
            // first point uses the start-side split, any later one the end-side split and ends the
            // path.
            if (occ.IsTypeof<OccNonOrientedControlPoint>())
            {
                // option 1: create control point from two point
                var tmpB = this.Designer.GetMasterOccs(occ, RelationType.ControlPoint).EmptyIfNull().OfType<OccBundle>().FirstOrDefault();

                if (tmpB != null)
                {
                    DisableTreeViewUpdate();

                    if (CreatedPath.CPCount == 0)
                    {
                        _splitCmdS = new CmdD3DSplitBundleDynamic(this.Designer, occ as OccNonOrientedControlPoint, tmpB);
                        _splitCmdS.Execute();
                        pointOcc = _splitCmdS.CretatedControlPoint;
                    }
                    else
                    {
                        _splitCmdE = new CmdD3DSplitBundleDynamic(this.Designer, occ as OccNonOrientedControlPoint, tmpB);
                        _splitCmdE.Execute();
                        pointOcc = _splitCmdE.CretatedControlPoint;

                        _isLastCp = true;
                    }
                    
                    EnableTreeViewUpdate();
                }
            }
            else if (occ.IsTypeof<OccEndPoint>())
            {
                // option 2: create from end / shared point
                if (CreatedPath.CPCount == 0)
                {
                    // An end point is converted to a shared point; as in the split case, the first
                    // point uses the start-side command and later ones the end-side command and
                    // finish.
                    _cmdConvertS = new CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint>(this.Designer, occ.ID, /*updateSizePC*/ true);

                    _cmdConvertS.Execute();
                    pointOcc = _cmdConvertS.PointTarget;
                }
                else
                {
                    _cmdConvertE = new CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint>(this.Designer, occ.ID, /*updateSizePC*/ true);

                    _cmdConvertE.Execute();
                    pointOcc = _cmdConvertE.PointTarget;

                    _isLastCp = true;
                }

            }
            else if (occ.IsTypeof<OccSharedPoint>())
            {
                pointOcc = occ as OccControlPoint;
                _isLastCp = CreatedPath.CPCount > 0;
            }
            else if (occ.IsTypeof<OccPointLeadingPart>() && (CreatedPath.CPCount > 0))
            {
                pointOcc = occ as OccControlPoint;
            }
            else if (occ.IsTypeof<OccEndPointLeadingPart>())
            {
                pointOcc = occ as OccControlPoint;
                _isLastCp = CreatedPath.CPCount > 0;
            }
            else
            {
                // A free click creates a point unless it lands on the last placed point within
                // tolerance; a repeated click therefore adds nothing.
                var pos = snapped.Position;

                var createdLastPoint = GetLastPlacedPoint();
                if (createdLastPoint == null || !pos.EqualsWithEps(createdLastPoint.Center))
                {
                    pointOcc = CreateControlPoint(pos);
                    _cpCreated = true;
                }
            }

            if (pointOcc != null)
            {
                AddControlPoint(pointOcc, !_isLastCp, _isLastCp && this.UseWYSIWYG);
                if (_cpCreated)
                {
                    // The constraint is attached to the new point, which in WYSIWYG mode is one
                    // before the last point (index -2) and otherwise the last point (index -1).
                    CpConstraintHelper.CreatePointConstraint(GetPoint(this.UseWYSIWYG ? -2 : -1), snapped);
                }
            }
            Stage = 1;
            
            // Actions are reloaded only while the path has at most two points, or three in WYSIWYG
            // mode.
            if (CreatedPath.CPCount <= 2 + (UseWYSIWYG ? 1 : 0))
            {
                ReloadActions();
            }

            this.Designer.HighlightSet?.Clear();
            InnerOper.HideHighlightingObjectsInner();
            this.Designer.CurrentView?.Render();

            // Reaching an end point completes the command immediately.
            if (_isLastCp)
            {
                Finish();
            }
        }

        /// <summary>
        /// Uses the cylinder and index stored for the current slot, so HandleLMouse must fill them
        /// first. It returns null when the cylinder is missing, when the cylinder maps to no
        /// control path, or when insertion creates no point. The subcommand is kept in its slot
        /// even when it produced no point.
        /// </summary>
        protected OccControlPoint PlaceControlPoint(Point3 location)
        {
            R3DPolycylinderBendChecking tmpCylinder = Polycylinders[_endPointNumber];
            if (tmpCylinder == null)
            {
                return null;
            }

            int tmpIndex = Indicies[_endPointNumber];

            Paths[_endPointNumber] = this.Designer.GetOccurrenceByRndr(tmpCylinder) as OccControlPath;
            if (Paths[_endPointNumber] == null)
            {
                return null;
            }

            PlaceControlPointCommands[_endPointNumber] = new CpFactory(this.Designer, Paths[_endPointNumber], tmpCylinder, location, tmpIndex);
            PlaceControlPointCommands[_endPointNumber].Execute();
            EndPoints[_endPointNumber] = PlaceControlPointCommands[_endPointNumber].CreatedPoint;
            if (EndPoints[_endPointNumber] == null)
            {
                return null;
            }

            // Removes the host path from the highlight set once the point is placed on it.
            _organizer.HighlightSet.Remove(Paths[_endPointNumber]);

            return EndPoints[_endPointNumber];
        }

        #endregion Commands

        /// <summary>
        /// The operator from CreateOperator, or null when _oper is of another type.
        /// </summary>
        public OpD3DHighlightPathSegmentPointDim InnerOper => this._oper as OpD3DHighlightPathSegmentPointDim;
    }
}
