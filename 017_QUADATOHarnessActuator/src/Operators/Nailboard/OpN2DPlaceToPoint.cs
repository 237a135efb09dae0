/*
 * Lets the user pick an anchor element on a nailboard (an OccNBasePoint) or a cable drawing (an
 * OccCPoint), then click a position where the already created object is placed. Stage 0 filters
 * selection to the anchor type. A click hands the selection to the ControlPointSelected or
 * CableDrawingEntitySelected handlers, which accept it by leaving SelectedOcc non-null. Acceptance
 * moves to stage 1 and clears the filters; rejection sets stage 2 and raises an operator break. In
 * stage 1, moves and clicks are snapped by CorrenctCoordinatesByMag, and the click sets
 * _CreatedObject's translation and raises object creation. A point selected before construction is
 * kept in _occPreselPt and can be replayed through ConnectToPreselectedPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    /// <summary>
    /// Serves for both: Nailboard and CableDrawing
    /// </summary>
    public class OpN2DPlaceToPoint : BaseN2DPlace
    {
        /// <summary>
        /// World-space tolerance used twice in snapping: the cursor must lie closer than this to
        /// the snap axis to be pulled onto it, and its distance from the anchor must fall within
        /// this band around the target distance. For example, 0.004 off the axis snaps and 0.006
        /// does not.
        /// </summary>
        private const float magnetGrip = 0.005f; // Degree of maladjustment of snap control point

        #region EVENT DECLARATION
        /// <summary>
        /// Raised in stage 0 on a nailboard; a handler that leaves SelectedOcc null rejects the
        /// point and ends the operator.
        /// </summary>
        public event OpSelectControlPointEventHandler ControlPointSelected;
        /// <summary>
        /// Cable-drawing counterpart of ControlPointSelected, with the same accept-by-non-null
        /// rule.
        /// </summary>
        public event OpSelectCableDrawingEntityEventHandler CableDrawingEntitySelected;
        #endregion EVENT DECLARATION

        #region INIT 
        /// <summary>
        /// Create a new instance of <code>OpN2DPlaceToPoint</code>
        /// </summary>
        /// <param name="drawing">The nailboard on which the operator works.</param>
        /// <param name="parentNode">The parent renderable.</param>
        public OpN2DPlaceToPoint(Flex2DDrawing drawing, IRenderable parentNode)
			: base(drawing, parentNode)
		{
            // The preselected point must be read before the select set is cleared below, otherwise
            // it would be lost. Attach runs last so the stage-0 filters are applied with _Stage
            // already 0 and Sectors already non-null.
            _Stage = 0;
            _occPreselPt = GetPointBySelectSet();
            Drawing.SelectSet.Clear();
            Drawing.CurrentView.Render();
            Sectors = new List<Sector>();
            Attach();
        }
        #endregion INIT

        #region DISPOSE & ATTACH
        /// <summary>
        /// Clean this.
        /// </summary>
        public override void Dispose()
        {
            // Drops the preselected occurrence so a later ConnectToPreselectedPoint call does
            // nothing.
            _occPreselPt = null;
            base.Dispose();
        }

        /// <summary>
        /// Bring the operator to the initial state.
        /// </summary>
        public override void Attach()
        {
            // With no drawing nothing is pushed, so nothing is changed for Detach to restore.
            if (Drawing != null)
            {
                base.Attach();
                // Pushed here so Detach can pop them and restore the selection and highlight state
                // that existed before the operator.
                Drawing.HighlightSet.PushSettings();
                Drawing.SelectSet.PushSettings();
                // Property grid updates are off while the operator runs; Detach turns them back
                // on.
                Drawing.FillPropertyGrid = false;
                this.SetSelectSetFilters();
            }
        }

        /// <summary>
        /// Return the Organizer back to its initial State.
        /// </summary>
        public override void Detach()
        {
            Drawing.FillPropertyGrid = true;
            //We cannot PopSettings on RaiseOperatorBreak, because we need to restore SelectSet and HightlightSet once the
            //associated point is selected. Hence, calling Popsettings before restoring those settings is wrong, we should do so only 
            //if Operator Break is not raised.
            if (_State != OperatorState.Suspended)
            {
                Drawing.SelectSet.PopSettings();
                Drawing.HighlightSet.PopSettings();
            }
            // Base detach runs after the settings are restored.
            base.Detach();
        }
        #endregion DISPOSE & ATTACH

        #region MOUSE EVENTS
        /// <summary>
        /// Handle mouse left-button down events.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="E">The mouse event arguments</param>
        /// <returns>The result of the event handling.</returns>
        public override QUADATO.Harness.Core.EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
            base.OnLMouseDown(sender, E);
            if (_Stage == 0)
            {
                // Once an object exists, it is excluded from mouse selection so the click hits the
                // element beneath it rather than the object itself.
                if (_CreatedObject != null)
                {
                    View.SelectSet.FilterType = SelectionFilterType.Instance | SelectionFilterType.Instance; //dont select object if the related control point is chosen
                    List<IRenderable> ignore = new List<IRenderable>();
                    ignore.Add(_CreatedObject);
                    View.SelectSet.FilterInstanceList = ignore;
                }
                Drawing.CurrentView.SelectByMouse(E.WindowLoc, false, true);
            }
            if (_Stage == 1)
            {
                // In stage 1 the click location is snapped first, because NextStep reads
                // E.ComputedWorldLoc.
                this.CorrenctCoordinatesByMag(E);
            }
            // Receives the possibly snapped location; stage 0 ignores it.
            NextStep(E.ComputedWorldLoc);
			return EventResult.OK;
		}

        /// <summary>
        /// Handle mouse move events.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="E">The mouse event arguments</param>
        /// <returns>The result of the event handling.</returns>
        public override QUADATO.Harness.Core.EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
            // Snapping runs on every move while an object exists, so the preview follows the same
            // snapped point the click will use.
            if (_CreatedObject != null)
            {
                View.HighLightSet.FilterType = SelectionFilterType.Instance | SelectionFilterType.Instance;
                List<IRenderable> ignore = new List<IRenderable>();
                ignore.Add(_CreatedObject);
                View.HighLightSet.FilterInstanceList = ignore;
                this.CorrenctCoordinatesByMag(E);
            }
            View.HighLightByMouse(E.WindowLoc);
            base.On_MouseMove(sender, E);
            // Gets the snapped location produced above, not the raw one.
            InnerStep(E.ComputedWorldLoc);
			return EventResult.OK;
		}
        #endregion MOUSE EVENTS

        #region FUNCTIONS
        /// <summary>
        /// Control the steps of the operator.
        /// </summary>
        /// <param name="lp">The last known user-defined 3d location.</param>
        protected override void NextStep(QUADATO.Harness.MathLib.Point3 lp)
		{
            Log.WriteVerbose("OpNextStep: {0}, Stage: {1}", this.ToString(), _Stage.ToString());
            // The nailboard branch wins when both a nailboard and a cable drawing are set.
            if (this._Nailboard != null)
            {
                switch (_Stage)
                {
                    case 0: //User have to select control symbol
                        // A click on nothing, or on another type, leaves the stage at 0 so the
                        // user can click again.
                        if (_Nailboard.SelectSet.Count > 0 && _Nailboard.SelectSet.SelectedItem is OccNBasePoint)
                        {
                            OccNBasePoint point = (OccNBasePoint)_Nailboard.SelectSet.SelectedItem;
                            if (OnControlPointSelected(point))
                            {
                                _Stage = 1;
                                SetSelectSetFilters();
                            }
                            else
                            {
                                _Stage = 2; //One more OpNext step move to the OpEnd stage.
                                this.RaiseOperatorBreak();
                            }
                        }
                        if (_View != null)
                            (_View).Render();
                        break;
                    case 1: //User have to select a position
                        // Stage 1 dereferences _CreatedObject, so it must be set by the time a
                        // position is clicked.
                        _CreatedObject.Translation = lp.ToVector3();
                        (_View).Render();
                        _Stage = 2;
                        // Stage 2 has no case, so further calls to NextStep do nothing here.
                        RaiseObjectCreated(_CreatedObject);
                        break;

                }
            }
            else if (this.CableDrawing != null)
            {
                switch (_Stage)
                {
                    case 0: //User have to select control symbol
                        // Any non-null item is accepted here; the stage-0 filter restricts
                        // selection to OccCPoint.
                        if (CableDrawing.SelectSet.Count > 0 && CableDrawing.SelectSet.SelectedItem != null)
                        {
                            BaseOccurrence point = CableDrawing.SelectSet.SelectedItem;
                            if (OcCableDrawingEntitySelected(point))
                            {
                                _Stage = 1;
                                SetSelectSetFilters();
                            }
                            else
                            {
                                _Stage = 2; //One more OpNext step move to the OpEnd stage.
                                this.RaiseOperatorBreak();
                            }
                        }
                        if (_View != null)
                            (_View).Render();
                        break;
                    case 1: //User have to select a position
                        _CreatedObject.Translation = lp.ToVector3();
                        (_View).Render();
                        _Stage = 2;
                        RaiseObjectCreated(_CreatedObject);
                        break;

                }
            }
        }
        #endregion FUNCTIONS

        #region METHODS
		public override string GetName()
		{
			return "OpN2DPlaceToPoint";
		}

        /// <summary>
        /// Filters are appended to FilterTypeList, so stage 0 narrows picking to the anchor type.
        /// Stage 1 clears all filters so any location can be clicked. Other stages leave filters
        /// unchanged.
        /// </summary>
        protected virtual void SetSelectSetFilters()
        {
            if (_Nailboard != null)
            {
                switch (_Stage)
                {
                    case 0:
                        _Nailboard.HighlightSet.FilterType = SelectionFilterType.Type;
                        _Nailboard.HighlightSet.FilterTypeList.Add(typeof(OccNBasePoint));
                        _Nailboard.SelectSet.FilterType = SelectionFilterType.Type;
                        _Nailboard.SelectSet.FilterTypeList.Add(typeof(OccNBasePoint));
                        break;
                    case 1:
                        _Nailboard.HighlightSet.ClearFilters();
                        _Nailboard.SelectSet.ClearFilters();
                        break;
                }
            }
            else if (CableDrawing != null)
            {
                switch (_Stage)
                {
                    case 0:
                        CableDrawing.HighlightSet.FilterType = SelectionFilterType.Type;
                        CableDrawing.HighlightSet.FilterTypeList.Add(typeof(OccCPoint));
                        CableDrawing.SelectSet.FilterType = SelectionFilterType.Type;
                        CableDrawing.SelectSet.FilterTypeList.Add(typeof(OccCPoint));
                        break;
                    case 1:
                        CableDrawing.HighlightSet.ClearFilters();
                        CableDrawing.SelectSet.ClearFilters();
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true only when at least one handler is subscribed and SelectedOcc is still
        /// non-null after the handlers run. With no subscriber the result is false, so stage 0
        /// always ends in an operator break.
        /// </summary>
        protected bool OnControlPointSelected(OccNBasePoint occPt)
        {
            bool result = false;
            if (ControlPointSelected != null)
            {
                OpSelectOccEventArgs<BaseOccurrence> e = new OpSelectOccEventArgs<BaseOccurrence>(occPt);
                ControlPointSelected(this, e);
                result = e.SelectedOcc != null;
            }
            return result;
        }
        /// <summary>
        /// Same contract as OnControlPointSelected, for the cable drawing event.
        /// </summary>
        protected bool OcCableDrawingEntitySelected(BaseOccurrence occ)
        {
            bool result = false;
            if (CableDrawingEntitySelected != null)
            {
                OpSelectOccEventArgs<BaseOccurrence> e = new OpSelectOccEventArgs<BaseOccurrence>(occ);
                CableDrawingEntitySelected(this, e);
                result = e.SelectedOcc != null;
            }
            return result;
        }

        //Serves for both: nailboard and cable drawing
        protected virtual BaseOccurrence GetPointBySelectSet()
        {
            // Only a single selected item counts. The loop returns on its first item, and the
            // as-cast yields null when that item is not the drawing's anchor type. A drawing of
            // neither type falls through to null.
            if (Drawing.SelectSet.Count == 1)
                foreach (var occ in Drawing.SelectSet)
                {
                    if (Drawing is FlexNailboard)
                        return occ as OccNBasePoint;
                    else if (Drawing is FlexCableDrawing)
                        return occ as OccCPoint;
                }
            return null;
        }

        private void CorrenctCoordinatesByMag(FMouseEventArgs E)
        {
            // Target anchor distance: for example, MagDistance 10, SurroundWidth 4 and
            // SymbolRadius 2 give 10 + 2 + 1 = 13.
            float distanceToSetPoint = MagDistance + (SurroundWidth * 0.5f) + (SymbolRadius * 0.5f);
            // Starts from the raw WorldLoc, so a snap computed on an earlier event is never
            // compounded.
            Point3 workPoint = new Point3(E.WorldLoc);
            // The neighbour-based branch is used when Sectors holds at most two entries, including
            // the empty list set by the constructor; the per-sector branch is used otherwise.
            if ( this.Sectors != null && this.Sectors.Count <= 2)
            {
                if (MagToPointNext.IsValid() && MagToPointPrev.IsValid())
                {
                    // Summing the unit vectors toward both neighbours gives the bisector of the
                    // angle at MagToPoint. For example, neighbours along (-1,0) and (0,1) give the
                    // axis (-1,1).
                    Vector3 axis = Math2D.GetVectorFromTwoPointsAndSize(MagToPoint, MagToPointPrev, 1) + Math2D.GetVectorFromTwoPointsAndSize(MagToPoint, MagToPointNext, 1);
                    // When the three points are collinear the unit vectors cancel or coincide, so
                    // the axis becomes the perpendicular of the direction to the previous point:
                    // (x,y) becomes (y,-x), so (1,0) becomes (0,-1).
                    if (Math3D.PointOnLine(MagToPoint, MagToPointNext, MagToPointPrev))
                    {
                        axis = Math2D.GetVectorFromTwoPointsAndSize(MagToPoint, MagToPointPrev, 1);
                        axis = new Vector3(axis.Y, axis.X * -1, 0);
                    }
                    Ray axisLine = new Ray(MagToPoint, axis);
                    Point3 projectedPoint = Math3D.ProjectPointToRay(workPoint, axisLine);
                    // First snap: the point is pulled onto the axis only when it is within
                    // magnetGrip of it.
                    if (Math3D.Distance(workPoint, projectedPoint) < magnetGrip)
                    {
                        workPoint = projectedPoint;
                        // Second snap: if the distance from MagToPoint is within magnetGrip of
                        // distanceToSetPoint, the point is fixed at exactly that distance. With a
                        // target of 13, a distance of 13.003 snaps to 13.
                        if (Math3D.Distance(MagToPoint, workPoint) > (distanceToSetPoint - magnetGrip) && Math3D.Distance(MagToPoint, workPoint) < (distanceToSetPoint + magnetGrip))
                        {
                            Vector3 vec = Math2D.GetVectorFromTwoPointsAndSize(MagToPoint, workPoint, distanceToSetPoint);
                            workPoint = Math3D.GetRelativePoint(MagToPoint, vec, distanceToSetPoint);
                        }
                    }
                }
                else if (MagToPointPrev.IsValid() || MagToPointNext.IsValid())
                {
                    Point3 PrevPoint = MagToPointPrev.IsValid() ? MagToPointPrev : MagToPointNext;
                    Vector3 axis = Math2D.GetVectorFromTwoPointsAndSize(MagToPoint, PrevPoint, 1);
                    axis = new Vector3(axis.Y, axis.X * -1, 0);
                    Ray axisLine = new Ray(MagToPoint, axis);
                    Point3 projectedPoint = Math3D.ProjectPointToRay(workPoint, axisLine);
                    if (Math3D.Distance(workPoint, projectedPoint) < magnetGrip)
                    {
                        workPoint = projectedPoint;
                        if (Math3D.Distance(MagToPoint, workPoint) > (distanceToSetPoint - magnetGrip) && Math3D.Distance(MagToPoint, workPoint) < (distanceToSetPoint + magnetGrip))
                        {
                            Vector3 vec = Math2D.GetVectorFromTwoPointsAndSize(MagToPoint, workPoint, distanceToSetPoint);
                            workPoint = Math3D.GetRelativePoint(MagToPoint, vec, distanceToSetPoint);

                        }
                    }
                }
            }
            else
            {
                // Each sector that contains the point may adjust it in turn, and later sectors
                // test the already adjusted point.
                foreach (var sector in Sectors)
                {
                    if (sector.IsPointInSector(workPoint))
                    {
                        Vector3 axis;
                        // For opposite vectors the axis is perpendicular to V1, as in the
                        // collinear case above; otherwise it is the sector's own AxisV.
                        if (sector.AreVectorsOpossite)
                            axis = new Vector3(sector.V1.Y, sector.V1.X* -1, 0);
                        else axis = sector.AxisV;
                        Ray axisLine = new Ray(sector.Ci, axis);
                        Point3 projectedPoint = Math3D.ProjectPointToRay(workPoint, axisLine);
                        if (Math3D.Distance(workPoint, projectedPoint) < magnetGrip)
                        {
                            workPoint = projectedPoint;
                            // The offset from the sector centre replaces the SurroundWidth term:
                            // half of OB1 for opposite vectors, otherwise the arc distance minus
                            // the bend radius.
                            float BendRadius = 0;
                            if (sector.AreVectorsOpossite)
                                BendRadius = sector.OB1 * 0.5f;
                            else BendRadius = Interpolation.GetArc2DDistance(sector.P1i, sector.Ci, sector.P2i, sector.BendRadius) - sector.BendRadius;
                            distanceToSetPoint = MagDistance + BendRadius + SymbolRadius * 0.5f;
                            if (Math3D.Distance(sector.Ci, workPoint) > (distanceToSetPoint - magnetGrip) && Math3D.Distance(sector.Ci, workPoint) < (distanceToSetPoint + magnetGrip))
                            {
                                if (sector.AreVectorsOpossite)
                                    workPoint = Math3D.GetRelativePoint(sector.Ci, axis, distanceToSetPoint);
                                else
                                {
                                    workPoint = Math3D.GetRelativePoint(sector.Ci, axis, distanceToSetPoint);
                                }
                            }
                        }
                    }
                }
            }
            // A valid point, even one that was never snapped, overwrites ComputedWorldLoc with the
            // raw world location.
            if (workPoint.IsValid()) //if point is not valid - use the original world loc
                E.ComputedWorldLoc = workPoint;
        }


        #endregion METHODS
        #region PROPERTY
        /// <summary>
        /// These magnet inputs are read only by CorrenctCoordinatesByMag and must be assigned by
        /// the caller. MagToPointPrev and MagToPointNext are checked with IsValid, so either may be
        /// left invalid.
        /// </summary>
        public float MagDistance { get; set; }
        public Point3 MagToPointPrev { get; set; }
        public Point3 MagToPoint { get; set; }
        public Point3 MagToPointNext { get; set; }
        public float SurroundWidth { get; set; }
        public float SymbolRadius { get; set; }
        /// <summary>
        /// The constructor sets this to an empty list.
        /// </summary>
        public List<Sector> Sectors { get; set; }

        protected BaseOccurrence _occPreselPt; // if control point has been selected before openning operator

        #endregion PROPERTY

        /// <summary>
        /// Try to connect the preselect point.
        /// </summary>
        public void ConnectToPreselectedPoint()
        {
            // Replays the stage-0 click: the point is put into the select set and NextStep handles
            // it as a fresh selection. Point3.Zero is passed only because stage 0 ignores the
            // location. Clearing the field makes a second call a no-op.
            if (_occPreselPt != null && this.ValidatePreselectedPoint(_occPreselPt))
            {
                Drawing.SelectSet.Add(_occPreselPt);
                NextStep(Point3.Zero);
                _occPreselPt = null;
            }
        }

        /// <summary>
        /// The base accepts any preselected occurrence; subclasses narrow this.
        /// </summary>
        protected virtual bool ValidatePreselectedPoint(BaseOccurrence occPt)
        {
            return true;
        }
    }
}
