/*
 * Builds a sphere in two clicks: the first point becomes the center of a sphere made at a tiny
 * radius, and the second point's distance from that center becomes the radius. In stage 1, mouse
 * moves resize the sphere live. The Center and Radius setters route typed values into the same
 * HandleClick_Stage0/1 methods as clicks. CreateObj is where the sphere object is made, so a
 * subclass can supply another IRSphere.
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
    public class Op3DConstructSphere : Op3DConstructLibBase
    {
        protected IRSphere _sphere;

        /// <summary>
        /// 0 before the center is placed, 1 afterwards; it is not advanced past 1.
        /// </summary>
        protected int _stage;

        public Op3DConstructSphere(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType) : base(graphicsControl, parentNode, helperType)
        {
        }

        public IRSphere Sphere { get { return _sphere; } }

        /// <summary>
        /// Runs the center stage whatever _stage holds.
        /// </summary>
        public Point3 Center
        {
            set
            {
                HandleClick_Stage0(value);
            }
        }

        /// <summary>
        /// Invalid values or values below 1e-5 are ignored; a sphere from a prior center is needed.
        /// </summary>
        public float Radius
        {
            set
            {
                HandleClick_Stage1(value);
            }
        }

        public override string GetName()
        {
            return this.GetType().ToString();
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            switch (_stage)
            {
                case 0:
                    if (!_bPlaneSelected && HelperType == HelperTypes.Plane)
                        HighLightPlane(E.WindowLoc);
                    break;
                case 1:
                    // On every stage-1 move the clip plane is rebuilt through the center with its
                    // normal along the camera's position-to-target direction, and marked selected,
                    // so the Plane and Face branches of OnLMouseDown do not take the next click.
                    _clipPlane = new Plane(_sphere.Center, new Vector3(_View.Camera.Position, _View.Camera.Target));
                    _bPlaneSelected = true;

                    if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
                    {
                        HighLightKeyPoint(E.WindowLoc);
                        // While a key point is highlighted (_helperSelected true), the plane
                        // counts as not selected.
                        _bPlaneSelected = !_helperSelected;
                    }

                    // With no helper set, the Face helper is switched on for the rest of the
                    // operation.
                    if (HelperTypes.Nothing == HelperType) 
                        HelperType = HelperTypes.Face;

                    var pointRadius = ComputePoint(E);

                    if (pointRadius.IsValid())
                    {
                        _sphere.Radius = new Vector3(_sphere.Center, pointRadius).Length;
                        View.Render();
                    }

                    break;
            }
                            

            if (HelperType == HelperTypes.KeyPoint)
                _helperSelected = false;

            return base.On_MouseMove(sender, E);
        }


        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            if (HelperTypes.KeyPoint == HelperType && !_helperSelected)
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

            switch (_stage)
            {
                case 0:
                    HandleClick_Stage0(ComputePoint(E));

                    break;
                case 1:
                    // The radius is the distance from the center to the clicked point.
                    HandleClick_Stage1(Math3D.Distance(_sphere.Center, ComputePoint(E)));

                    break;
            }

            return base.OnLMouseUp(sender, E);
        }

        protected void HandleClick_Stage0(Point3 Point2Add)
        {
            if (!Point2Add.IsValid()) return;

            // The default CreateObj starts the sphere at radius 1e-5, so it exists and renders
            // before the radius is known.
            _sphere = CreateObj(Point2Add);
            SetRendDefColor(_sphere);
            _parentNode.Add(_sphere);

            CreatedObject = _sphere;
            // Reports stage 1 before _stage moves to 1.
            RaiseStageFinished(1);
            _stage++;
        }

        protected void HandleClick_Stage1(float Radius)
        {
            // Radii below 1e-5, the starting size, are rejected; _stage stays 1, so another click
            // can set a new radius.
            if (!Radius.IsValid() || Radius < 1e-5f) return;

            _sphere.Radius = Radius;
            View.Render();
            RaiseObjectCreated(_sphere);
        }

        protected virtual IRSphere CreateObj(Point3 Point2Add)
        {
            return new R3DSphere(Point2Add, 1e-5f, true, _View);
        }
    }
}
