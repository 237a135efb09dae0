/*
 * Builds a closed polygon shape from clicked vertices. The first vertex adds a marker to the
 * construction node and a polygon to the parent node, and the polygon's point list holds that
 * vertex twice. The last entry is a moving slot that follows the mouse, and each later vertex pins
 * it and appends a fresh slot. Finishing drops the slot, removes all markers and reports the
 * polygon. It can be triggered by a right click after at least three vertices, or by FinishPolygon
 * or LastStepDynamic. _stage drives the states and is held at 1 while collecting, while _step
 * counts every vertex.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using System.Collections.Generic;
using System.Windows.Forms;
namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    public class Op2DDrawPolygon : Base2DDrawWithHelpers
    { 
        /// <summary>
        /// 0 before the first vertex, 1 while collecting, and 2 after finishing, when later
        /// vertices match no case.
        /// </summary>
        private int _stage = 0;
        /// <summary>
        /// Never reset, so it equals the number of vertices accepted so far.
        /// </summary>
        private int _step = 0;
        private R2DKeyPoint _keypoint;
        /// <summary>
        /// Markers of vertices already pinned; _keypoint is the marker of the newest one.
        /// </summary>
        private List<R2DKeyPoint> _keypoints = new List<R2DKeyPoint>();
        /// <summary>
        /// Pinned vertices plus a trailing moving slot, for example [A, B, C, cursor] after three
        /// clicks.
        /// </summary>
        private Point3List _points = new Point3List();
        private R2DPolygon _polygon;
        public Op2DDrawPolygon(IGraphicsControl View, IRenderable ParentNode) : base(View, ParentNode)
        {
        }
        public override string GetName()
        {
            return "Op2DDrawPolygon";
        }
        public override void Dispose()
        {
            // All marker removals are grouped between BeginEdit and EndEdit before one render, so
            // cancelling midway clears every helper.
            _ConstructNode.BeginEdit();
            if (_keypoint != null)
            {
                _ConstructNode.Remove(_keypoint);
            }
            foreach (R2DKeyPoint kp in _keypoints)
            {
                if (kp != null)
                {
                    _ConstructNode.Remove(kp);
                }
            }
            _ConstructNode.EndEdit();
            _View.Render();
            _keypoint = null;
            _keypoints = null;
            _points = null;
            _polygon = null;
            base.Dispose();
        }
        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            base.OnLMouseDown(sender, E);
            NextStep(E.ComputedWorldLoc);
            return EventResult.OK;
        }
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            base.On_MouseMove(sender, E);
            InnerStep(E.ComputedWorldLoc);
            return EventResult.OK;
        }
        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            // Requires at least three vertices, so the finished polygon keeps three once the
            // moving slot is removed.
            if (_step > 2)
            {
                LastStep();
            }
            return EventResult.OK;
        }
        public void NextStepDynamic(Point3 lp)
        {
            NextStep(lp);
        }
        public void LastStepDynamic()
        {
            // Unlike the right-click handler, this does not check the vertex count.
            LastStep();
        }
        public void SetControlPoint(Point3 ControlPoint)
        {
            NextStep(ControlPoint);
        }
        public void FinishPolygon()
        {
            LastStep();
        }
        private void NextStep(Point3 lp)
        {
            _step++;
            switch (++_stage)
            {
                case 1:
                    _keypoint = new R2DKeyPoint(lp, null);
                    _points.Add(lp);
                    _points.Add(lp);
                    _polygon = new R2DPolygon(_points, true);
                    _polygon.Color = Color;
                    _polygon.TreeNodeVisible = true;
                    _ConstructNode.Add(_keypoint);
                    if (_ParentNode.Add(_polygon))
                    {
                        _CreatedObject = _polygon;
                        _View.Render();
                        RaiseStageFinished(1, lp);
                    }
                    else
                    {
                        RaiseOperatorBreak();
                    }
                    break;
                // Trace: [A, cursor] plus a click at B becomes [A, B, B]; the second B is the new
                // moving slot.
                case 2:
                    _keypoints.Add(_keypoint);
                    _keypoint = new R2DKeyPoint(lp, null);
                    _points.RemoveAt(_points.Count - 1);
                    _points.Add(lp);
                    _points.Add(lp);
                    _ConstructNode.Add(_keypoint);
                    _polygon.Points = _points;
                    _View.Render();
                    RaiseStageFinished(1, lp);
                    // Returns to stage 1 so the next vertex runs case 2 again and InnerStep keeps
                    // updating the slot.
                    _stage = 1;
                    break;
            }
        }
        private void InnerStep(Point3 lp)
        {
            if (_stage == 1)
            {
                // Only the trailing slot is replaced, so pinned vertices never move.
                _points.RemoveAt(_points.Count - 1);
                _points.Add(lp);
                _polygon.Points = _points;
                _View.Render();
            }
        }
        private void LastStep()
        {
            // Runs only while collecting. The post-increment sets stage 2, so a second finish,
            // more mouse moves or more clicks change nothing.
            if (_stage++ == 1)
            {
                // Removes the moving slot, so [A, B, C, C] becomes [A, B, C].
                _points.RemoveAt(_points.Count - 1);
                _polygon.Points = _points;
                _ConstructNode.BeginEdit();
                _ConstructNode.Remove(_keypoint);
                foreach (R2DKeyPoint kp in _keypoints)
                {
                    _ConstructNode.Remove(kp);
                }
                _ConstructNode.EndEdit();
                _View.Render();
                RaiseObjectCreated(_polygon);
            }
        }
    }
}
