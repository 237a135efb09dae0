/*
 * Builds a spline from clicked control points. The first point adds a marker to the construction
 * node and a spline to the parent node, and the spline's point list holds that point twice. The
 * last entry is a moving slot that mouse moves replace; each later point pins the slot and appends
 * a fresh one. Finishing drops the moving slot, clears every marker and reports the spline. It can
 * be triggered by a right click after at least two points, or by FinishNurbsCurve or
 * LastStepDynamic. _stage drives the states and stays at 1 while points are taken, while _step
 * counts every point and gates the right click.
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
    public class Op2DDrawNurbsCurve : Base2DDrawWithHelpers
    {
        /// <summary>
        /// 0 before the first point, 1 while points are collected, and 2 after finishing; later
        /// points then match no case.
        /// </summary>
        private int _stage = 0;
        /// <summary>
        /// Never reset, so it equals the number of points accepted, for example 3 after three
        /// clicks.
        /// </summary>
        private int _step = 0;
        private R2DKeyPoint _keypoint;
        /// <summary>
        /// Markers of the points already pinned; _keypoint holds only the newest marker.
        /// </summary>
        private List<R2DKeyPoint> _keypoints = new List<R2DKeyPoint>();
        /// <summary>
        /// Placed points followed by one moving slot, for example [A, B, cursor] after two clicks.
        /// </summary>
        private Point3List _cpoints = new Point3List();
        private R2DSpline _nurbscurve;
        public Op2DDrawNurbsCurve(IGraphicsControl View, IRenderable ParentNode) : base(View, ParentNode)
        {
        }
        public override string GetName()
        {
            return "Op2DDrawNurbsCurve";
        }
        public override void Dispose()
        {
            // The removals are grouped between BeginEdit and EndEdit on the construction node,
            // followed by a single render.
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
            _cpoints = null;
            _nurbscurve = null;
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
            // Requires at least two points, so the finished spline keeps two control points once
            // the moving slot is dropped.
            if (_step > 1)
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
            // Unlike the right-click handler, this does not check the point count.
            LastStep();
        }
        public void SetControlPoint(Point3 ControlPoint)
        {
            NextStep(ControlPoint);
        }
        public void FinishNurbsCurve()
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
                    _cpoints.Add(lp);
                    _cpoints.Add(lp);
                    _nurbscurve = new R2DSpline(_cpoints, true);
                    _nurbscurve.Color = Color;
                    _nurbscurve.TreeNodeVisible = true;
                    _ConstructNode.Add(_keypoint);
                    if (_ParentNode.Add(_nurbscurve))
                    {
                        _CreatedObject = _nurbscurve;
                        _View.Render();
                        RaiseStageFinished(1, lp);
                    }
                    else
                    {
                        RaiseOperatorBreak();
                    }
                    break;
                // Trace: with [A, cursor] and a click at B, the slot is removed and B is added
                // twice, giving [A, B, B]; the last entry is the new moving slot.
                case 2:
                    _keypoints.Add(_keypoint);
                    _keypoint = new R2DKeyPoint(lp, null);
                    _cpoints.RemoveAt(_cpoints.Count - 1);
                    _cpoints.Add(lp);
                    _cpoints.Add(lp);
                    _ConstructNode.Add(_keypoint);
                    _nurbscurve.BeginEdit();
                    // Reassigned between BeginEdit and EndEdit on the spline so the grown list is
                    // applied as one edit.
                    _nurbscurve.Points = _cpoints;
                    _nurbscurve.EndEdit();
                    _View.Render();
                    RaiseStageFinished(1, lp);
                    // Resets the stage to 1 so the next point lands in case 2 again and mouse
                    // moves keep driving the slot.
                    _stage = 1;
                    break;
            }
        }
        private void InnerStep(Point3 lp)
        {
            if (_stage == 1)
            {
                // Replaces only the last entry, so points already placed stay fixed.
                _cpoints.RemoveAt(_cpoints.Count - 1);
                _cpoints.Add(lp);
                _nurbscurve.Points = _cpoints;
                _View.Render();
            }
        }
        private void LastStep()
        {
            // Acts only in the collecting stage. The post-increment moves the stage to 2, after
            // which InnerStep, LastStep and NextStep leave the spline alone.
            if (_stage++ == 1)
            {
                // Drops the moving slot, so [A, B, B] becomes [A, B].
                _cpoints.RemoveAt(_cpoints.Count - 1);
                _nurbscurve.Points = _cpoints;
                _ConstructNode.BeginEdit();
                _ConstructNode.Remove(_keypoint);
                foreach (R2DKeyPoint kp in _keypoints)
                {
                    _ConstructNode.Remove(kp);
                }
                _ConstructNode.EndEdit();
                _View.Render();
                RaiseObjectCreated(_nurbscurve);
            }
        }
    }
}
