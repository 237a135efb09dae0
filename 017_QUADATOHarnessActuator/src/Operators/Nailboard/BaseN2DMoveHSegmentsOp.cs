using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    /// <summary>
    /// horizontal segment move Op
    /// </summary>
    public abstract class BaseN2DMoveHSegmentsOp : BaseDrawing2DOper
    {
        /// <summary>
        /// selected segment move args (out)
        /// </summary>
        public abstract class SegmentMoveArgs
        {
            /// <summary>
            /// flag aligned pecause of different angle
            /// </summary>
            public bool Moved;
            /// <summary>
            /// near moved paths
            /// </summary>
            public Dictionary<string, OccNControlPath> OccPaths;
            /// <summary>
            /// near moved parts
            /// </summary>
            public Dictionary<string, OccBaseNailWorkBunch> OccParts;

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="occParts">near moved parts; parts with 2 moved points of the same path</param>
            /// <param name="occPaths">near moved paths;  paths with moved points on the path directly </param>
            /// <param name="moved">aligned pecause of different angle; need redraw channels</param>
            public SegmentMoveArgs(Dictionary<string, OccBaseNailWorkBunch> occParts,
                                   Dictionary<string, OccNControlPath> occPaths,
                                   bool moved)
            {
                OccParts = occParts;
                OccPaths = occPaths;
                Moved = moved;
            }
        }

        /// <summary>
        /// handler BaseN2DMoveHSegmentsOp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">currrent segments</param>
        public delegate void OpHSegmentsMoveHandler(object sender, EventArgs<SegmentMoveArgs> e);

        /// <summary>
        /// current process stage
        /// </summary>
        protected int _stage;

        private HELPER_TYPE _helperType;

        /// <summary>
        /// anchor occurrence
        /// </summary>
        protected OccNControlPoint _occAnchor;
        /// <summary>
        /// anchor center
        /// </summary>
        protected Point3 _centerAnchor;

        /// <summary>
        /// grid angle
        /// </summary>
        protected float _gridAngle;
        /// <summary>
        /// grid stroke length
        /// </summary>
        protected float _gridLength;
        /// <summary>
        /// grid stroke count
        /// </summary>
        protected int _gridRasterCnt;
        /// <summary>
        /// initial offset to horizontal of stoke length
        /// </summary>
        protected float _diffAngle;

        /// <summary>
        /// near path organizer
        /// </summary>
        protected Dictionary<string, OccNControlPath> _occNearPaths;

        /// <summary>
        /// near part organizer
        /// </summary>
        protected Dictionary<string, OccBaseNailWorkBunch> _occNearParts;
        
        /// <summary>
        /// far part organizer
        /// </summary>
        protected Dictionary<string, OccBaseNailWorkBunch> _occFarParts;

        /// <summary>
        /// highlighted grip point
        /// </summary>
        protected R2DGripPoint _gp;

        /// <summary>
        /// moving event
        /// </summary>
        protected bool _moving;

        /// <summary>
        /// moved event
        /// </summary>
        protected bool _moved;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="nailboard"></param>
        public BaseN2DMoveHSegmentsOp(FlexNailboard nailboard) : base(nailboard)
        {
            // Stage 0 waits for an anchor control point; stage 1 means an anchor is set and its
            // grips can be dragged.
            _stage = 0;
            // An anchor is taken from the selection only when exactly one item is selected and it
            // is a control point; otherwise it stays null and is picked in stage 0.
            _occAnchor = GetAnchorBySelectSet();

            // The selection is cleared after reading the anchor so later selection changes reflect
            // new picks, not the point that started the operator.
            _drawing.SelectSet.Clear();
            _drawing.CurrentView.Render();
        }

        /// <summary>
        /// rerun moving horizontal segment
        /// </summary>
        public void ConnectToControlPoint()
        {
            // Without an anchor, nothing is prepared and the operator stays in stage 0.
            if (_occAnchor != null)
            {
                PrepareMovingByAnchor();
            }
        }

        /// <summary>
        /// highlight gripes under mouse pointer
        /// </summary>
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            View.HighLightByMouse(E.WindowLoc);

            return EventResult.NOT_HANDLED;
        }
    
        /// <summary>
        /// start moving
        /// </summary>
        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            switch(_stage)
            {
                case 0:
                    // In stage 0 a click only selects; the anchor is taken in
                    // SelectSet_SelectionChanged, which runs PrepareMovingByAnchor.
                    _drawing.CurrentView.SelectByMouse(E.WindowLoc, false, true);
                    break;
                case 1:
                    // A drag starts only when a grip point is highlighted, because _gp is
                    // refreshed from the highlight set just while not moving.
                    if (_gp != null &&
                        _gp.Renderable != null)
                    {
                        // All three tracking points start at the press location so the first move
                        // step has no jump.
                        _ptFirst = _ptLast = _ptNew = E.WorldLoc;

                        // A subclass can refuse the move by returning false, and then mouse move
                        // and mouse up do nothing.
                        _moving = BeginMoving();
                    }
                    break;
            }

            return EventResult.NOT_HANDLED;
        }

        /// <summary>
        /// moving
        /// </summary>
        public override EventResult OnLMouseMove(object sender, FMouseEventArgs E)
        {
            if(_moving)
            {
                // Angle and length are measured from the anchor center, not from the press point,
                // then snapped to the local grid.
                AdjustByLocalGrid(E, out float angle, out float length);

                DoMoving(angle, length);
            
                _drawing.CurrentView.Render();
            }

            return EventResult.NOT_HANDLED;
        }
    
        /// <summary>
        /// end moving
        /// </summary>
        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            if (_moving)
            {
                // The snapped angle and length are computed here but not passed on; EndMoving
                // takes no arguments.
                AdjustByLocalGrid(E, out float angle, out float length);
                
                EndMoving();
                // The flag is cleared after EndMoving so the final step still runs as part of the
                // move.
                _moving = false;

                _drawing.CurrentView.Render();
            }

            return EventResult.NOT_HANDLED;
        }

        /// <summary>
        /// stop actions
        /// </summary>
        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            return EventResult.NOT_HANDLED;
        }

        /// <summary>
        /// print helper type
        /// </summary>
        public HELPER_TYPE HelperType
        {
            set
            {
                _helperType = value;
                LocalGrid.HelperType = _helperType;
                
                _drawing.RefreshTreeView();

                _drawing.CurrentView.Render();
            }
        }

        /// <summary>
        /// Local Grid struct 
        /// </summary>
        abstract public OccNLocalGrid LocalGrid
        {
            get;
        }

        /// <summary>
        /// get selected segment move args
        /// </summary>
        /// <returns> selected segment move args</returns>
        public abstract SegmentMoveArgs GetSegmentMoveArgs();

        protected abstract bool BeginMoving();
        protected abstract void DoMoving(float angle, float length);
        protected abstract void EndMoving();

        /// <summary>
        /// align manipulator
        /// </summary>
        abstract public IManipulator Manipulator
        {
            get;
        }
        protected abstract void SetSelectSetFilters();

        /// <summary>
        /// attach driver by tree node view
        /// process filter SelectFilter.Set to TreeNode
        /// </summary>
        public override void Attach()
        {
            if (_drawing != null)
            {
                base.Attach();

                // Settings are pushed here and popped in Detach, so each Attach needs one matching
                // non-suspended Detach.
                _drawing.HighlightSet.PushSettings();
                _drawing.SelectSet.PushSettings();

                _drawing.SelectSet.SelectionChanged += new System.EventHandler(SelectSet_SelectionChanged);
                _drawing.HighlightSet.SelectionChanged += new System.EventHandler(HighlightSet_SelectionChanged);

                // The grid is shown only once an anchor exists, and only for the Free_Grid or Grid
                // helper types.
                LocalGrid.Visible = _stage != 0 ? (_helperType == HELPER_TYPE.Free_Grid ||
                                                   _helperType == HELPER_TYPE.Grid)
                                                : false;

                _drawing.FillPropertyGrid = false;

                SetSelectSetFilters();
            }
        }

        /// <summary>
        /// detach driver
        /// </summary>
        /// <remarks>
        /// get PropertyGrid to Drawing
        /// get original filter selector to TreeListView
        /// </remarks>
        public override void Detach()
        {
            _drawing.FillPropertyGrid = true;
           
            // A suspended operator keeps its handlers, grid, grips and selection settings so it
            // can resume; only a full detach restores them.
            if (_State != OperatorState.Suspended)
            {
                _drawing.HighlightSet.SelectionChanged -= new System.EventHandler(HighlightSet_SelectionChanged);
                _drawing.SelectSet.SelectionChanged -= new System.EventHandler(SelectSet_SelectionChanged);

                LocalGrid.Visible = false;
                _drawing.CurrentView.HideManipulator(Manipulator);

                HideSpecialGrips();
                
                _drawing.CurrentView.Render();

                // The pops come after handlers are removed, so restoring settings and clearing the
                // selection does not re-enter this operator.
                _drawing.SelectSet.PopSettings();
                _drawing.HighlightSet.PopSettings();
                _drawing.SelectSet.Clear();
            }

            base.Detach();
        }

        /// <summary>
        /// event control point selected
        /// </summary>
        public event OpSelectOccEventHandler PointSelected;

        /// <summary>
        /// event segments moved (as driver export physics info)
        /// </summary>
        public event OpHSegmentsMoveHandler HSegmentsMove;

        /// <summary>
        /// event segments currently moving
        /// </summary>
        public event OpHSegmentsMoveHandler HSegmentsMoving;

        /// <summary>
        /// event segments moved alignment
        /// </summary>
        public event OpHSegmentsMoveHandler HSegmentsMoved;

        /// <summary>
        /// Returns to stage 0 so the next single control point selection becomes the new anchor.
        /// </summary>
        public void RedefineAnchor()
        {
            _stage = 0;
            _occAnchor = null;

            LocalGrid.Visible = false;
            _drawing.CurrentView.HideManipulator(Manipulator);
            _drawing.CurrentView.GripPoints.ClearChildren();
            
            _drawing.RefreshTreeView();
            _drawing.CurrentView.Render();

            SetSelectSetFilters();
        }

        /// <summary>
        /// Runs one whole move without the mouse, using an angle and length given by the caller in
        /// the same units as AdjustByLocalGrid.
        /// </summary>
        public void MoveOnce(float angle, float length)
        {
            if (BeginMoving())
            {
                DoMoving(angle, length);
                EndMoving();

                _drawing.CurrentView.Render();

                _moving = false;
            }
        }

        /// <summary>
        /// align by local grid
        /// </summary>
        private void AdjustByLocalGrid(FMouseEventArgs E, out float angle, out float length)
        {
            // The angle is measured from the X axis around the anchor center; the length is the
            // straight distance to the cursor.
            angle = Math2D.GetAngleFromXAxis(_centerAnchor, E.WorldLoc);
            length = (E.WorldLoc - _centerAnchor).ToVector3().Length;

            ArrangeType type = ArrangeType.Layout;

            // The arrange type of the first near path's harness decides the snapping; with no near
            // paths Layout is used.
            if (_occNearPaths.Any())
            {
                type = _occNearPaths.Values.First().GetHarness().ArrangeHarnessType;
            }

            // Retrace harnesses keep their initial angle, so only the length can change.
            if (type == ArrangeType.Retrace)
            {
                // fixed angle
                angle = _diffAngle;
            }
            else if (_helperType != HELPER_TYPE.Free &&
                    _helperType != HELPER_TYPE.Free_Grid)
            {
                // align angle
                angle = _gridAngle * MathUtils.Round((angle - _diffAngle) / _gridAngle) + _diffAngle;
            }

            // Length snapping applies for Grid and Hidden_Grid; e.g. grid 10, raw 37 gives stroke 4 and
            // length 40, capped at _gridRasterCnt strokes.
            if (_helperType == HELPER_TYPE.Grid ||
                _helperType == HELPER_TYPE.Hidden_Grid)
            {
                // align length
                int lastStroke = (int)MathUtils.Round(length / _gridLength);

                // need stroke exist
                if (lastStroke > _gridRasterCnt)
                {
                    lastStroke = _gridRasterCnt;
                }

                length = lastStroke * _gridLength;
            }
        }

        protected void OnPointSelected(OccNControlPoint occPt)
        {
            if (PointSelected != null)
            {
                PointSelected(this, new OpSelectOccEventArgs<IDrawingOccurrence>(occPt));
            }
        }

        /// <summary>
        /// internal on top segment move
        /// </summary>
        protected void OnHSegmentMove()
        {
            if (HSegmentsMove != null)
            {
                HSegmentsMove(this, new EventArgs<SegmentMoveArgs>(GetSegmentMoveArgs()));
            }
        }

        /// <summary>
        /// internal on top segment moving
        /// </summary>
        protected void OnHSegmentMoving()
        {
            if (HSegmentsMoving != null)
            {
                HSegmentsMoving(this, new EventArgs<SegmentMoveArgs>(GetSegmentMoveArgs()));
            }
        }

        /// <summary>
        /// internal on top segments moved
        /// </summary>
        protected void OnHSegmentsMoved()
        {
            if (HSegmentsMoved != null)
            {
                HSegmentsMoved(this, new EventArgs<SegmentMoveArgs>(GetSegmentMoveArgs()));
            }
        }

        /// <summary>
        /// show special grips at vertical and horizontal intersection of non zero paths
        /// </summary>
        protected abstract void ShowSpecialGrips();

        /// <summary>
        /// hide all special grips
        /// </summary>
        protected void HideSpecialGrips()
        {
            _drawing.CurrentView.GripPoints.ClearChildren();

            foreach(var pt in _drawing.GetOrganizerOccurrencesIs<OccNControlPoint, OccNControlPoint>())
            {
                pt.SpecialGrips = false;
            }
        }

        /// <summary>
        /// With more or fewer than one selected item, or a selected item that is not a control
        /// point, this returns null.
        /// </summary>
        private OccNControlPoint GetAnchorBySelectSet()
        {
            if (_drawing.SelectSet.Count == 1)
            {
                foreach (var node in _drawing.SelectSet)
                {
                    return node as OccNControlPoint;
                }
            }
            
            return null;
        }

        /// <summary>
        /// move top point of horisontal segment
        /// </summary>
        private void PrepareMovingByAnchor()
        {
            // The stage is set before the selection is cleared so the selection-changed handler
            // treats that change as stage 1.
            _stage = 1;
            _drawing.CurrentView.SelectSet.Clear();

            _centerAnchor = _occAnchor.Center;
            // The helper type is read back from the grid so snapping follows the grid's current
            // mode.
            _helperType = LocalGrid.HelperType;
            // The grid extent is ten times the anchor size.
            LocalGrid.Initiate(_centerAnchor, _occAnchor.Size * 10);
           
            _drawing.CurrentView.ShowManipulator(Manipulator, _centerAnchor);
            ShowSpecialGrips();
            _drawing.CurrentView.Render();

            SetSelectSetFilters();
            OnPointSelected(_occAnchor);

            // Listeners learn of stage 1 only after grid, manipulator and grips are shown.
            RaiseStageFinished(new OpStageEventArgs(_stage));
        }

        /// <summary>
        /// select segment
        /// </summary>
        private void SelectSet_SelectionChanged(object sender, System.EventArgs e)
        {
            if (_stage == 0)
            {
                if (_occAnchor == null)
                {
                    _occAnchor = GetAnchorBySelectSet();
                }
                if (_occAnchor != null)
                {
                    PrepareMovingByAnchor();
                }
            }
            else if (_stage == 1)
            {
                // In stage 1 a selection change only refreshes the special grips; the anchor
                // stays.
                ShowSpecialGrips();
            }
        }

        /// <summary>
        /// highlight point
        /// </summary>
        private void HighlightSet_SelectionChanged(object sender, System.EventArgs e)
        {
            // The highlighted grip is frozen during a drag, so the dragged grip does not change
            // when the cursor passes over others.
            if (_stage == 1 &&
                !_moving)
            {
                _gp = _drawing.CurrentView.HighLightSet.SelectedItem as R2DGripPoint;
            }
        }
    }
}
