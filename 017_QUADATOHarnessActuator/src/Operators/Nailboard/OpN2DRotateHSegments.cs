/*
 * Rotates, around an anchor, the bunches and control paths found from a grabbed control point on a
 * nailboard. BeginMoving collects those occurrences into two dictionaries and records the starting
 * pointer angle. DoMoving then turns every collected bunch by the angle relative to that start and
 * refreshes the paths. EndMoving propagates fan settings and reports completion, but only after an
 * actual move. _deltaAngle and _moved carry the latest result into GetSegmentMoveArgs; stage 0
 * selects a control point and stage 1 the local rotate grid.
 */
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    /// <summary>
    /// Rotate HSegments.
    /// </summary>
    public class OpN2DRotateHSegments : BaseN2DMoveHSegmentsOp
    {
        /// <summary>
        /// Holds the pointer angle from the X axis, seen from the anchor, at the start of a drag;
        /// DoMoving subtracts it so the rotation is relative to the grab.
        /// </summary>
        protected float _firstAngle;
        /// <summary>
        /// Holds the latest relative rotation applied in DoMoving and is cleared after EndMoving
        /// reports the move.
        /// </summary>
        protected float _deltaAngle;

        public override IManipulator Manipulator { get { return _drawing.CurrentView.AnchorRotate2DManipulator; } }
        public override OccNLocalGrid LocalGrid { get { return Nailboard.OccLocalRotateGrid; } }

        public OpN2DRotateHSegments(FlexNailboard nailboard) : base(nailboard)
        {
            Attach();
        }

        #region - Events -
        protected override bool BeginMoving()
        {
            Log.WriteVerbose("OpBeginMoving: " + ToString());
            R2DControlPoint cp = _gp.Renderable as R2DControlPoint;
            if (_occAnchor != null && cp != null)
            {
                Log.WriteVerbose("OpBeginMoving, Anchor: {0} [{1}], CPt: {2} [{3}]", _occAnchor.Name, _occAnchor.ID, cp.Name, cp.ID);
                // A grabbed point lying on the anchor has no usable radius or angle, so the drag
                // is refused.
                if ((cp.Center - _centerAnchor).ToVector3().Length < 0.00001f) return false;

                _drawing.CurrentView.LocalRotateGrid.Radius = (cp.Center - _centerAnchor).ToVector3().Length;
                _diffAngle = 0;
                _drawing.CurrentView.Render();

                Nailboard.ResetOccPassed();
                // New dictionaries are made for each drag and filled by the search from the
                // grabbed control point, which is given the anchor's ID; ResetOccPassed is called
                // just before that search.
                _occNearPaths = new Dictionary<string, OccNControlPath>();
                _occNearParts = new Dictionary<string, OccBaseNailWorkBunch>();
                OccNControlPoint occNearestCP = _drawing.GetOccurrenceByRndr(cp) as OccNControlPoint;
                if (occNearestCP != null)
                    occNearestCP.FindAllBunchSkeletOccs(_occNearPaths, _occNearParts, null, _occAnchor.ID);
                _gridAngle = Nailboard.OccLocalRotateGrid.Angle;
                _gridLength = (cp.Center - _centerAnchor).ToVector3().Length;
                _gridRasterCnt = 1;

                _firstAngle = Math2D.GetAngleFromXAxis(_centerAnchor, cp.Center);

                foreach (OccBaseNailWorkBunch bPath in _occNearParts.Values)
                    bPath.ResetBeforeRotating(_centerAnchor);
                OnHSegmentMove();
                // _moved stays false until DoMoving runs, so a press without a drag makes
                // EndMoving do nothing.
                _moved = false;
                return true;
            }
            return false;
        }

        protected override void DoMoving(float angle, float length)
        {
            // The incoming angle is absolute. For example, a grab at 30 and a pointer now at 75
            // rotate every bunch by 45, in the same units as GetAngleFromXAxis.
            angle -= _firstAngle;
            foreach (OccBaseNailWorkBunch bunch in _occNearParts.Values)
            {
                bunch.RotateByAnchor(_centerAnchor, angle);
                if (bunch is IFanPoint) ((IFanPoint)bunch).FanSupp.PropageteFanSettings(((IFanPoint)bunch).Center);
            }
            // After every bunch is rotated, the anchor's bend radius is adjusted and each
            // collected path's 2D renderable is updated.
            OnHSegmentMoving();
            _occAnchor.AdjustBendRadiusByHistory();
            foreach (OccNControlPath bPath in _occNearPaths.Values)
            {
                bPath.Update2DRenderable();
            }

            _deltaAngle = angle; _moved = true;
        }

        protected override void EndMoving()
        {
            if (_moved)
            {
                Log.WriteVerbose("OpEndMoving: " + ToString());
                foreach (OccBaseNailWorkBunch bunch in _occNearParts.Values)
                {
                    if (bunch is IFanPoint) ((IFanPoint)bunch).FanSupp.PropageteFanSettings(((IFanPoint)bunch).Center);
                }
                OnHSegmentsMoved();
                // The reset comes after OnHSegmentsMoved, so GetSegmentMoveArgs called during that
                // notification still returns the final angle.
                _deltaAngle = 0;
            }
        }
        #endregion //Events

        #region - Methods -

        protected override void SetSelectSetFilters()
        {
            switch (_stage)
            {
                case 0:
                    _drawing.HighlightSet.FilterType = SelectionFilterType.Type;
                    _drawing.HighlightSet.FilterTypeList.Add(typeof(OccNControlPoint));

                    _drawing.SelectSet.FilterType = SelectionFilterType.Type;
                    _drawing.SelectSet.FilterTypeList.Add(typeof(OccNControlPoint));
                    foreach (OccNControlPoint occPt in _drawing.GetOrganizerOccurrencesIs<OccNControlPoint, OccNControlPoint>())
                        occPt.SpecialGrips = false;
                    break;
                // Stage 1 allows only the local rotate grid to be selected. FilterTypeList is
                // cleared first so the stage 0 control point filter does not remain. SpecialGrips
                // is switched on for all control points here and off in stage 0.
                case 1:
                    _drawing.HighlightSet.ClearFilters();

                    _drawing.SelectSet.FilterType = SelectionFilterType.Type;
                    _drawing.SelectSet.FilterTypeList.Clear();
                    _drawing.SelectSet.FilterTypeList.Add(typeof(OccNLocalRotateGrid));
                    foreach (OccNControlPoint occPt in _drawing.GetOrganizerOccurrencesIs<OccNControlPoint, OccNControlPoint>())
                        occPt.SpecialGrips = true;
                    break;
            }
        }

        protected override void ShowSpecialGrips()
        {
            List<OccNControlPoint> occCPs = new List<OccNControlPoint>();
            Nailboard.ResetOccPassed();
            _occAnchor.FindAllBunchPoints(occCPs, null, null);
            // The count check keeps RemoveAt from throwing when the search finds nothing; the
            // first collected point gets no special grip.
            if (occCPs.Count > 0) occCPs.RemoveAt(0);    //bo occ Anchor
            foreach (OccNControlPoint occCP in occCPs)
            {
                occCP.ShowSpecialGrips();
            }
        }

        public override BaseN2DMoveHSegmentsOp.SegmentMoveArgs GetSegmentMoveArgs()
        {
            return new RotateSegmentMoveArgs(_centerAnchor, _occNearParts, _occNearPaths, _deltaAngle, _moved);
        }
        #endregion //Methods

        /// <summary>
        /// Adds the anchor center and the rotation angle to the base move arguments; the angle
        /// comes from the latest DoMoving, or is 0 after a finished move.
        /// </summary>
        public class RotateSegmentMoveArgs : BaseN2DMoveHSegmentsOp.SegmentMoveArgs
        {
            public MathLib.Point3 CenterAnchor;
            public float DeltaAngle;
            public RotateSegmentMoveArgs(MathLib.Point3 centerAnchor, Dictionary<string, OccBaseNailWorkBunch> occParts, Dictionary<string, OccNControlPath> occPaths, float deltaAngle, bool moved) :
                base(occParts, occPaths, moved)
            {
                CenterAnchor = centerAnchor; DeltaAngle = deltaAngle;
            }
        }
    }
}
