/*
 * Builds a radial grid on a plane from mouse input. With the Plane or Face helper, clicks first
 * pick a plane. After that, the first click sets the center, which creates the grid, attaches it
 * to the parent node and raises stage 1. Cursor moves then set the radius to the distance from the
 * center, unless RadiusFixed is set, and turn the grid so its X axis points at the cursor; the
 * next click applies the same and raises the created event. Circle distance and ray count may be
 * set before the grid exists and are passed to it when it is created.
 */
using System;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructRadialGrid : Base3DConstructWithHelpers
    {
        #region Protected Instance Properties
        /// <summary>
        /// 0 until the center is placed, 1 while sizing, higher once the grid is created; each
        /// click that is not a plane pick advances it.
        /// </summary>
        protected int _step;

        protected R3DRadialGrid _rGrid;
        #endregion

        #region Private Variables
        /// <summary>
        /// Cached so values set while _rGrid is null are used when HandleClick_Stage0 creates the
        /// grid; 0 if never set.
        /// </summary>
        private float _cDist;

        private int _rCount;

        private bool _radFixed;
        #endregion

        public Op3DConstructRadialGrid(IGraphicsControl view, IRenderable parentNode, HelperTypes HelperType) : base(view, parentNode, HelperType)
        {
            _View.HighLightSet.PushSettings();
        }

        public float CircleDistance
        {
            get
            {
                return _rGrid != null ? _rGrid.CircleDistance : _cDist;
            }
            set
            {
                if (_rGrid != null)
                {
                    _rGrid.CircleDistance = value;
                }

                _cDist = value;
                _View.Render();
            }
        }

        public bool RadiusFixed
        {
            get
            {
                return _radFixed;
            }
            set
            {
                _radFixed = value;
            }
        }

        public int RayCount
        {
            get
            {
                return _rGrid != null ? _rGrid.RayCount : _rCount;
            }
            set
            {
                if (_rGrid != null)
                {
                    _rGrid.RayCount = value;
                }

                _rCount = value;
                _View.Render();
            }
        }

        public Point3 Center
        {
            get
            {
                return _rGrid != null ? _rGrid.Origin : Point3.Invalid;
            }
            set
            {
                // Sets the center from code by running the same logic as a first click and
                // advancing the stage.
                HandleClick_Stage0(value);
                _step++;
                _View.Render();
            }
        }

        public R3DRadialGrid Grid
        {
            get
            {
                return _rGrid;
            }
        }

        #region Overrides for base-classes

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            // Until a plane is picked with the Plane helper, cursor moves only highlight candidate
            // planes.
            if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
            {
                HighLightPlane(E.WindowLoc);
            }
            else
            {
                if (HelperType == HelperTypes.KeyPoint)
                {
                    HighLightKeyPoint(E.WindowLoc);
                }

                if (_step == 1 && _rGrid != null)
                {
                    Point3 point = ComputePoint(E);
                    if (point.IsValid())
                    {
                        if (!_radFixed)
                        {
                            // The radius is the straight distance from center to cursor; for
                            // example, center (1,2,0) and cursor (4,6,0) give 5.
                            _rGrid.Radius = new Vector3(Center, point).Length;
                        }

                        _rGrid.Rotation = ComputeRotation(Center, point, _clipPlane.Normal);
                        _View.Render();
                    }
                }
            }

            if (HelperType == HelperTypes.KeyPoint)
            {
                _helperSelected = false;
            }

            return base.On_MouseMove(sender, E);
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            if (HelperType == HelperTypes.KeyPoint)
            {
                SelectKeyPoint(E.WindowLoc);
            }

            if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
            {
                SelectPlane(E.WindowLoc);
            }
            else if (HelperType == HelperTypes.Face && !_bPlaneSelected)
            {
                SelectPlaneByFace(E.WindowLoc);
            }
            else
            {
                switch (_step)
                {
                case 0:
                    HandleClick_Stage0(ComputePoint(E));
                    break;
                
                case 1:
                    Point3 point = ComputePoint(E);
                    // _rGrid may be null here, because _step advances even when the first click
                    // gave no valid point.
                    if (point.IsValid() && _rGrid != null)
                    {
                        if (!_radFixed)
                        {
                            _rGrid.Radius = new Vector3(Center, point).Length;
                        }

                        _rGrid.Rotation = ComputeRotation(Center, point, _clipPlane.Normal);
                        View.Render();
                        RaiseObjectCreated(_rGrid);
                    }

                    break;
                }

                _step++;
            }

            return base.OnLMouseUp(sender, E);
        }

        public override void Dispose()
        {
            // Removes the highlight geometry filter and pops the settings pushed in the
            // constructor.
            RemoveHLGeometryFilter();
            _View.HighLightSet.PopSettings();
            base.Dispose();
        }
        #endregion

        #region Private methods
        private void HandleClick_Stage0(Point3 point)
        {
            if (!point.IsValid())
            {
                return;
            }

            if (!_bPlaneSelected)
            {
                // With no plane picked, uses the plane through the click point whose normal runs
                // from the camera position toward the camera target.
                _clipPlane = new Plane(point, new Vector3(_View.Camera.Position, _View.Camera.Target));
            }

            _bPlaneSelected = true;
            // The rotation that turns the Z axis onto the plane normal, so the grid lies in the
            // plane.
            Vector3 axis = Matrix4.FromRotation(Vector3.UnitZ, _clipPlane.Normal).Rotation;
            _rGrid = new R3DRadialGrid(point, axis, 0, _cDist, _rCount, _View);
            CreatedObject = _rGrid;
            _parentNode.Add(_rGrid);
            RaiseStageFinished(1);
            View.Render();
        }

        /// <summary>
        /// Returns Vector3.Invalid when any input is invalid or the cursor sits on the center,
        /// where the direction would have zero length. Otherwise it maps Z to the normal and X to
        /// the unit direction toward the cursor. With normal (0,0,1), center at the origin and
        /// cursor at (5,0,0), both pairs already match.
        /// </summary>
        private Vector3 ComputeRotation(Point3 center, Point3 px, Vector3 normal)
        {
            if (!center.IsValid() || !px.IsValid() || !normal.IsValid() || Math3D.PointEqual(center, px))
            {
                return Vector3.Invalid;
            }

            Vector3 vectorX = new Vector3(center, px);
            normal.Normalize();
            vectorX.Normalize();
            return Matrix4.FromRotation(Vector3.UnitZ, Vector3.UnitX, normal, vectorX).Rotation;
        }

        #endregion
    }
}
