/*
 * Builds a prism-like protrusion from a polygon profile. Stage 0 places the first profile point.
 * Stage 1 adds more points, each optionally held at EdgeLength from the previous one, and takes
 * the clip plane from the first three points if none was selected. FinishProfile, called by a
 * right click, closes the profile once it has at least three points, creates the solid along the
 * plane normal and moves to stage 2. Stage 2 sets the signed height and then resets to stage 0.
 */
using System;

using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Lists;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    /// <summary>
    /// Operator for constructing a protrusion
    /// left mouse button adds a new cross section point
    /// right mouse button finishes the cross section profile
    /// after that the mouse position or the Point property sets the height of the protrusion
    /// </summary>
    public class Op3DConstructProtrusion : Op3DConstructProtrusionBase
    {
        #region construction

        public Op3DConstructProtrusion(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType)
            : base(graphicsControl, parentNode, helperType) { }

        #endregion

        #region own data members

        private R3DProtrusion _prot;
        private int _stage;
        /// <summary>
        /// Null until FinishProfile has run.
        /// </summary>
        public R3DProtrusion Protrusion => _prot;

        public Point3 Point
        {
            set
            {
                switch (_stage)
                {
                    case 0:
                        HandleClick_Stage0(value);
                        return;
                    case 1:
                        HandleClick_Stage1(value);
                        return;
                    case 2:
                        // The height is the component of the vector from the first profile point
                        // to value along the ray direction. With direction (0,0,1), first point
                        // (1,1,0) and value (5,2,3), the height is 3 if the direction is unit
                        // length.
                        HandleClick_Stage2(ClipRay.Direction.DotProduct(new Vector3(CrossSection[0], value)));
                        return;
                    default:
                        return;
                }
            }
        }
        #endregion

        #region basic operator methods

        /// <summary>
        /// Sets the name of the operator. This method must be overridden by specific operators.
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return "OpConstructProtrusion";
        }

        /// <summary>
        /// Default virtual handler for mouse move event.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="E">Event arguments</param>
        /// <returns>Event result structure</returns>
        public override Core.EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
                HighLightKeyPoint(E.WindowLoc);
            switch (_stage)
            {
                case 0:
                    if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
                        HighLightPlane(E.WindowLoc);
                    break;
                case 1:
                    // During stage 1, the last construction line follows the cursor, shortened or
                    // stretched to EdgeLength when that is positive.
                    UserPoint = ComputePoint(E);
                    if (UserPoint.IsValid())
                    {
                        UpdateLastPointPos(UserPoint, EdgeLength);
                        _View.Render();
                    }
                    break;
                case 2:
                    if (!ComputeAndCheckLineLength(sender, E))
                        return Core.EventResult.NOT_HANDLED;
                    // In stage 2, a positive EdgeLength acts as the fixed height magnitude, and
                    // the mouse supplies only its sign.
                    if (EdgeLength > 0)
                        _prot.Height = Math.Sign(lanvatec) * EdgeLength;
                    else
                        _prot.Height = lanvatec;
                    _View.Render();
                    break;
            }
            if (HelperType == HelperTypes.KeyPoint)
                _helperSelected = false;
            return base.On_MouseMove(sender, E);
        }

        /// <summary>
        /// Default virtual handler left mouse down.
        /// </summary>
        /// <param name="E">Event arguments</param>
        /// <param name="sender">Source of the event</param>
        /// <returns>Event result structure</returns>
        public override Core.EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
                SelectKeyPoint(E.WindowLoc);

            if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
                SelectPlane(E.WindowLoc);
            else if (HelperType == HelperTypes.Face && !_bPlaneSelected)
            {
                SelectPlaneByFace(E.WindowLoc);
            }
            else
                switch (_stage)
                {
                    case 0:
                        HandleClick_Stage0(ComputePoint(E));
                        break;
                    case 1:
                        UserPoint = ComputePoint(E);
                        HandleClick_Stage1(UserPoint);
                        break;
                    case 2:
                        if (!ComputeAndCheckLineLength(sender, E))
                            return Core.EventResult.NOT_HANDLED;
                        if (EdgeLength > 0)
                            HandleClick_Stage2(Math.Sign(lanvatec) * EdgeLength);
                        else
                            HandleClick_Stage2(lanvatec);
                        break;
                }
            return base.OnLMouseUp(sender, E);
        }

        /// <summary>
        /// Default virtual handler for right mouse down (right mouse button pressed once).
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="E">Event arguments</param>
        /// <returns>Event result structure</returns>
        public override Core.EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            // Always reports OK, even when FinishProfile does nothing because there are too few
            // points.
            FinishProfile();
            return Core.EventResult.OK;
        }
        #endregion

        #region class helper methods

        private void HandleClick_Stage0(Point3 point2Add)
        {
            if (!point2Add.IsValid()) return;
            AddProfilePoint(point2Add);
            // The event reports stage 0 before the increment.
            RaiseStageFinished(_stage);
            _View.Render();
            ++_stage; // move to next stage
        }

        private void HandleClick_Stage1(Point3 point2Add)
        {
            if (!point2Add.IsValid()) return;
            // With a selected plane, the clicked point is projected onto it.
            if (_bPlaneSelected)
                point2Add = Math3D.ProjectPointToPlane(point2Add, _clipPlane);
            // With EdgeLength 10, a previous point (0,0,0) and a click at (3,4,0), the stored
            // point becomes (6,8,0).
            point2Add = UpdateLastPointPos(point2Add, EdgeLength);
            AddProfilePoint(point2Add);
            // Only at exactly the third point, and only when no plane was chosen, are the plane
            // and camera set from the first three points.
            if (CrossSection.Count == 3 && !_bPlaneSelected)
                SetClipPlane(CrossSection[0], CrossSection[1], CrossSection[2], true);
            // The stage stays 1 after this event, so more points can be added until FinishProfile.
            if (CrossSection.Count == 3)
                RaiseStageFinished(1);

            _View.Render();
        }

        private void HandleClick_Stage2(float height)
        {
            // Unlike the cone, a zero height is accepted here.
            if (!height.IsValid()) return;
            ClearConstructionElements();
            _prot.Height = height;
            _View.Render();
            _stage = 0;
            RaiseObjectCreated(_prot);
        }

        private Point3 GetProfileCenter(Point3List points, Vector3 orientation)
        {
            // The orientation argument is not read; the result is the plain mean of the points.
            return points.Average();
        }

        /// <summary>
        /// Closes the cross section and constructs the protrusion, the stage is changed to 2 after successful execution
        /// </summary>
        public void FinishProfile()
        {
            // Requires at least three points and blocks repeat calls once stage 2 is reached.
            if (CrossSection.Count > 2 && _stage < 2)
            {
                _stage = 2;
                ClipRay = new Ray(CrossSection[0], _clipPlane.Normal);
                // The rotation is built from the first profile edge and the extrusion direction,
                // with UnitX and UnitZ as the reference axes.
                Matrix4 matrix = Matrix4.FromRotation(Vector3.UnitX, Vector3.UnitZ, new Vector3(CrossSection[0], CrossSection[1]), ClipRay.Direction);
                // The solid starts almost flat (2e-5) until stage 2 sets its real height.
                _prot = new R3DProtrusion(CrossSection, 2e-5f, matrix.Rotation, CrossSection[0], _View);
                CreatedObject = _prot;
                SetRendDefColor(_prot);
                _parentNode.Add(_prot);
                // The open rubber-band lines are replaced by a closed loop, in which each point is
                // joined to the next and the last point wraps to the first.
                ClearConstructionElements();
                CreateConstructionElements(CrossSection);
                _View.Render();
                // When the camera looks along the extrusion direction, the construction camera is
                // set.
                if (Math3D.VectorsColinear(_View.Camera.AsVector(), ClipRay.Direction))
                    SetConstructionCamera();
                RaiseStageFinished(2);
            }
        }
        #endregion
    }
}
