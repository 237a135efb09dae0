/*
 * Picks construction points for operators that place items using helpers. Depending on the helper
 * type, the point is a key point centre, the mouse ray's hit on the clip plane, or that hit with
 * the mouse's world location as a fallback. Setting ClipPlane also derives a normal turned toward
 * the camera. The camera's view direction and a screen-horizontal world vector are both derived
 * from the current view, the second also from the clip plane.
 */
using System;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;

using HelperTypes = QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes;
namespace QUADATO.Harness.Actuator.Operators.Designer
{
    /// <summary>
    /// This is a base operator for constructions using keypoints and faces
    /// </summary>
    public class OpD3DConstructWithHelpers : OpD3DSimpleWithHelpers
    {
        /// <summary>
        /// Both start invalid; until ClipPlane is set, plane-based picking yields Point3.Invalid.
        /// </summary>
        protected Plane _clipPlane = Plane.Invalid;
        protected Vector3 _clipNormal = Vector3.Invalid;

        public OpD3DConstructWithHelpers(FlexDesigner designer)
            : base(designer)
        {
        }

        /// <summary>
        /// plane used to clip geometry cursor - could be face of device
        /// or keypoint of device
        /// </summary>
        public Plane ClipPlane
        {
            get => _clipPlane;
            protected set
            {
                _clipPlane = value;
                // The normal depends on the camera at the moment of assignment and is not
                // recomputed when the view later turns.
                SetNormalFromClipPlane(value);
            }
        }

        /// <summary>
        /// normal plane of ClipPlane; using to place the start point plane ABOVE the
        /// device surface only
        /// </summary>
        public Vector3 ClipPlaneNormal => _clipNormal;

        private void SetNormalFromClipPlane(Plane plane)
        {
            if (!plane.IsValid())
            {
                return;
            }

            var cameraViewVec = GetCameraVector();
            if (!cameraViewVec.IsValid())
            {
                _clipNormal = plane.Normal;
                return;
            }

            // The sign flips the normal to face the viewer: with normal (0,0,1) and view direction
            // (0,0,-1) the dot product is 1 and the normal is kept; with view direction (0,0,1) it
            // is -1 and the normal becomes (0,0,-1). When the view is edge-on the product is 0 and
            // the result is a zero vector.
            _clipNormal = Math.Sign(plane.Normal.DotProduct(-cameraViewVec)) * plane.Normal;
        }

        private Point3 ComputeClippedToPlane(FMouseEventArgs E)
        {
            if (_clipPlane.IsValid())
            {
                return PixelToWorld(E.PixelLoc, _clipPlane);
            }

            return Point3.Invalid;
        }

        /// <summary>
        /// returns the normalized view direction of the camera
        /// </summary>
        protected Vector3 GetCameraVector()
        {
            var vec = Vector3.Invalid;
            if (Designer != null && Designer.CurrentView != null && Designer.CurrentView.Camera != null)
            {
                // Built from the camera's position and target, then normalized; it stays invalid
                // if the designer, view or camera is null.
                vec = new Vector3(Designer.CurrentView.Camera.Position, Designer.CurrentView.Camera.Target);
                vec.Normalize();
            }

            return vec;
        }

        protected Vector3 GetCameraXaxis()
        {
            var clip = ClipPlane;
            if (!clip.IsValid())
            {
                // Without a clip plane, a plane through the origin perpendicular to the view
                // direction is used.
                clip = new Plane(Point3.Zero, GetCameraVector());
            }

            // Two window points at the same height, at horizontal ends -1 and 1, are turned into
            // pixels and projected onto the plane, so the vector spans the screen width along it
            // and is not normalized.
            var begin = WindowToPixel(new Point3(-1f, -1f, 0f));
            var end = WindowToPixel(new Point3(1f, -1f, 0f));

            return new Vector3(PixelToWorld(begin, clip), PixelToWorld(end, clip));
        }

        protected override Point3 ComputePoint(FMouseEventArgs E)
        {
            var returner = Point3.Invalid;
            switch (HelperType)
            {
                case HelperTypes.KeyPoint:
                {
                    returner = GetKeypointCenter();
                    break;
                }

                case HelperTypes.Plane:
                case HelperTypes.Face:
                {
                    returner = ComputeClippedToPlane(E);
                    break;
                }

                // Other helper types prefer the clip plane hit and fall back to the world location
                // carried by the mouse event.
                default:
                {
                    returner = ComputeClippedToPlane(E);
                    if (!returner.IsValid())
                    {
                        returner = E.WorldLoc;
                    }

                    break;
                }
            }

            return returner;
        }
    }
}
