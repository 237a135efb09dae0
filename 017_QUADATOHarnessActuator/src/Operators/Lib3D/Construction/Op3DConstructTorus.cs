/*
 * Builds a torus in three clicks: a center, then a point whose distance sets the major radius,
 * then a point whose distance from that ring sets the minor radius. _step counts the stages. Mouse
 * moves preview each radius on the live R3DTorus, and clicks or the Center and Radius setters
 * commit them. HandleClick_Stage1 serves both radii, choosing by _step, and the second one raises
 * RaiseObjectCreated. Sizes not yet known are drawn as _pxWidth pixels converted to world units.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructTorus : Op3DConstructLibBase
    {
        private R3DTorus _torus;
        /// <summary>
        /// Major radius, fixed at step 1.
        /// </summary>
        private float _rad;
        /// <summary>
        /// 0 center, 1 major radius, 2 minor radius, 3 done.
        /// </summary>
        private int _step;

        /// <summary>
        /// Pixel width for radii not yet set and the floor of the major-radius preview.
        /// </summary>
        private const int _pxWidth = 2;

        public Op3DConstructTorus(IGraphicsControl view, IRenderable parentNode, HelperTypes HelperType)
            : base(view, parentNode, HelperType)
        {
        }

        public Point3 Center
        {
            set
            {
                HandleClick_Stage0(value);
            }
        }

        /// <summary>
        /// The absolute value goes to the current stage: major radius at step 1, minor radius at
        /// step 2.
        /// </summary>
        public float Radius
        {
            set
            {
                HandleClick_Stage1(value.Abs());
            }
        }

        public override string GetName()
        {
            return "OpConstructTorus";
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
                HighLightKeyPoint(E.WindowLoc);

            switch (_step)
            {
                case 0:
                    if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
                        HighLightPlane(E.WindowLoc);

                    break;
                case 1:
                    var point = ComputePoint(E);

                    if (point.IsValid())
                    {
                        var dimRad = Math3D.Distance(_center, point);

                        // The major-radius preview never goes below _pxWidth pixels in world
                        // units, and the tube stays that thin until step 2.
                        _torus.ChangeParameters(_center, (dimRad > PixelsToWorld(_pxWidth)) ? dimRad : PixelsToWorld(_pxWidth), PixelsToWorld(_pxWidth));
                        _View.Render();
                    }
                    break;
                case 2:
                    // The minor radius is the cursor's distance from the center minus the major
                    // radius, capped at the major radius: with _rad 10, a cursor at 25 gives 15,
                    // capped to 10; a cursor at 4 gives -6, whose magnitude 6 is used.
                    var dimRad2 = Math3D.Distance(_center, ComputePoint(E)).Abs() - _rad;

                    if (dimRad2.IsValid())
                    {
                        if (dimRad2.Abs() > _rad)
                        {
                            dimRad2 = -_rad;
                        }

                        _torus.ChangeParameters(_center, _rad, dimRad2.Abs());
                        _View.Render();
                    }
                    break;
            }

            if (HelperType == HelperTypes.KeyPoint)
                _helperSelected = false;

            return base.On_MouseMove(sender, E);
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
                SelectKeyPoint(E.WindowLoc);

            if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
            {
                SelectPlane(E.WindowLoc);
                return base.OnLMouseUp(sender, E);
            }

            if (HelperType == HelperTypes.Face && !_bPlaneSelected)
            {
                SelectPlaneByFace(E.WindowLoc);
                return base.OnLMouseUp(sender, E);
            }

            switch (_step)
            {
                case 0:
                    HandleClick_Stage0(ComputePoint(E));

                    break;
                case 1:
                    HandleClick_Stage1(Math3D.Distance(_center, ComputePoint(E)));

                    break;
                case 2:
                    // Same capping as the step-2 preview, then committed through
                    // HandleClick_Stage1 while _step is 2.
                    var dimRad = Math3D.Distance(_center, ComputePoint(E)).Abs() - _rad;

                    if (dimRad.Abs() > _rad)
                    {
                        dimRad = -_rad;
                    }

                    HandleClick_Stage1(dimRad.Abs());

                    break;
            }
            return base.OnLMouseUp(sender, E);
        }

        private void HandleClick_Stage0(Point3 Point2Add)
        {
            if (!Point2Add.IsValid()) return;

            _center = Point2Add;

            // Without a picked plane, the torus plane passes through the center with its normal
            // along the camera's view direction. Either way the plane is then marked selected, so
            // later clicks skip plane picking.
            if (!_bPlaneSelected)
                _clipPlane = new Plane(_center, new Vector3(_View.Camera.Position, _View.Camera.Target));

            _bPlaneSelected = true;

            // Both radii start at _pxWidth pixels; the orientation comes from the clip-plane
            // normal.
            _torus = new R3DTorus(_center, PixelsToWorld(_pxWidth), PixelsToWorld(_pxWidth),
                                  R3DBaseTransformRenderable.GetRotation(_clipPlane.Normal), true, _View);

            SetRendDefColor(_torus);
            _parentNode.Add(_torus);
            CreatedObject = _torus;
            _View.Render();
            RaiseStageFinished(++_step);
        }

        private void HandleClick_Stage1(float Radius)
        {
            // Invalid values or values below 1e-5 are ignored and leave _step unchanged.
            if (!Radius.IsValid() || Radius < 1e-5f) return;

            // At step 1 the value becomes the major radius and the tube is reset to _pxWidth
            // pixels.
            if (_step == 1)
            {
                _rad = Radius;
                _torus.ChangeParameters(_center, _rad, PixelsToWorld(_pxWidth));
                RaiseStageFinished(++_step);
                _View.Render();
                return;
            }

            // At step 2 the value is the minor radius; _step moves to 3, which no mouse-event case
            // handles.
            _torus.ChangeParameters(_center, _rad, Radius);
            _View.Render();
            ++_step;
            RaiseObjectCreated(_torus);
        }
    }
}
