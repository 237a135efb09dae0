/*
 * Builds a cone interactively in three stages, driven either by mouse events or by the Center,
 * Radius and Height setters. Stage 0 fixes the base center and the clip plane, then adds a nearly
 * flat cone to the parent node. Stage 1 sets the radius from the distance to the center and aims
 * the height ray along the plane normal. Stage 2 sets a signed height along that normal and raises
 * the object-created event. _stage, _center and the clip-plane state are shared by both input
 * paths, so a setter call acts on whichever stage is current.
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

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    /// <summary>
    /// Operator for constructing a 3D cone object of given radius and height.
    /// </summary>
    public class Op3DConstructCone : Op3DConstructLibBase
    {
        #region construction

        /// <summary>
        /// Creates a new instance of Op3DConstructCone
        /// </summary>
        /// <param name="graphicsControl">Graphics control where operator works</param>
        /// <param name="parentNode">Parent node for the objects to be created</param>
        public Op3DConstructCone(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType)
            : base(graphicsControl, parentNode, helperType) { }

        #endregion

        #region construction object, in general your object instance here

        /// <summary>
        /// The cone being built; it is created in stage 0 and only its radius and height change
        /// afterwards.
        /// </summary>
        private R3DCone _cObj;

        #endregion

        #region stage data

        protected int _stage;
        /// <summary>
        /// A fixed absolute height; when positive, stage 2 takes only the direction of its height
        /// from the mouse.
        /// </summary>
        private float _height;
        #endregion

        #region construction properties

        public Point3 Center
        {
            set
            {
                HandleClick_Stage0(value);
            }
        }

        public float Radius
        {
            set
            {
                HandleClick_Stage1(value.Abs());
            }
        }

        public float Height
        {
            set
            {
                // Negative input is stored as its magnitude, but only a positive value updates the
                // current cone, keeping its sign: a height of -3 with value 5 becomes -5.
                _height = value.Abs();
                if (value > 0)
                    _cObj.Height = Math.Sign(_cObj.Height) * value;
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
            return "OpConstructCone";
        }

        public override Core.EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
                HighLightKeyPoint(E.WindowLoc);
            switch (_stage)
            {
                case 0:
                    if (!_bPlaneSelected && HelperType == HelperTypes.Plane)
                        HighLightPlane(E.WindowLoc);
                    break;
                case 1:
                    // Rubber-band preview: the radius follows the distance from the cursor point
                    // to the center.
                    _cObj.Radius = new Vector3(_center, ComputePoint(E)).Length;
                    _View.Render();
                    break;
                case 2:
                    if (!ComputeAndCheckLineLength(sender, E))
                        return Core.EventResult.NOT_HANDLED;
                    // With _height 4 and lanvatec -2.5, the preview height is -4.
                    if (_height > 0)
                        _cObj.Height = Math.Sign(lanvatec) * _height;
                    else
                        _cObj.Height = lanvatec;
                    _View.Render();
                    break;
            }
            if (HelperType == HelperTypes.KeyPoint)
                _helperSelected = false;
            return base.On_MouseMove(sender, E);
        }

        public override Core.EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            if (HelperTypes.KeyPoint == HelperType && !_helperSelected)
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
                        // The radius is the straight distance from the base center to the clicked
                        // point, so any point on the clip plane works.
                        HandleClick_Stage1(Math3D.Distance(_center, ComputePoint(E)));
                        break;
                    case 2:
                        if (!ComputeAndCheckLineLength(sender, E))
                            return Core.EventResult.NOT_HANDLED;
                        if (_height > 0)
                            HandleClick_Stage2(Math.Sign(lanvatec) * _height);
                        else
                            HandleClick_Stage2(lanvatec);
                        break;
                }
            return base.OnLMouseUp(sender, E);
        }
        #endregion

        #region class helper methods

        private void HandleClick_Stage0(Point3 Point2Add)
        {
            // Invalid points are ignored and the stage does not advance.
            if (!Point2Add.IsValid()) return;
            _center = Point2Add;

            // Without a selected plane, the base plane passes through the point and faces along
            // the camera's viewing line. Once set, _bPlaneSelected stays true here, so later cones
            // reuse this plane.
            if (!_bPlaneSelected)
                _clipPlane = new Plane(Point2Add, new Vector3(_View.Camera.Position, _View.Camera.Target));
            _bPlaneSelected = true;

            // The starting radius is tiny and the height is zero, so the object is barely visible
            // until stage 1. Its axis is turned from Z onto the plane normal.
            CreatedObject = _cObj = CreateObj(Point2Add, 1e-5f, 0, Matrix4.FromRotation(Vector3.UnitZ, _clipPlane.Normal).Rotation);
            SetRendDefColor(_cObj);
            _parentNode.Add(_cObj);
            // The stage is incremented before the event, so listeners receive the new stage number
            // (1).
            RaiseStageFinished(++_stage);
            _View.Render();
        }

        private void HandleClick_Stage1(float radius)
        {
            // A radius below 1e-5, such as a click on the center itself, is rejected and the
            // operator stays in stage 1.
            if (!radius.IsValid() || radius < 1e-5f) return;
            _cObj.Radius = radius;
            ClipRay = new Ray(_center, _clipPlane.Normal);
            _View.Render();
            // When the camera looks straight along the height ray, the construction camera is set.
            if (Math3D.VectorsColinear(_View.Camera.AsVector(), ClipRay.Direction))
                SetConstructionCamera();
            RaiseStageFinished(++_stage);
        }

        private void HandleClick_Stage2(float height)
        {
            // A zero or near-zero height is rejected, so the operator stays in stage 2.
            if (!height.IsValid() || height.Abs() < 1e-5f) return;
            _cObj.Height = height;
            // Resetting to stage 0 lets the next click start a new cone.
            _stage = 0;
            _View.Render();
            RaiseObjectCreated(_cObj);
        }

        /// <summary>
        /// Creates concrete cone or cylinder object
        /// </summary>
        /// <param name="center">Center of the object bottom</param>
        /// <param name="radius">Cone radius</param>
        /// <param name="height">Cone height</param>
        /// <param name="orientation">Orientation of the symmetry axes of the object</param>
        /// <returns>Construction object</returns>
        protected virtual R3DCone CreateObj(Point3 center, float radius, float height, Vector3 orientation)
        {
            return new R3DCone(center, radius, height, orientation, true, _View);
        }

        #endregion
    }
}
