using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using System;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Transform
{
    /// <summary>
    /// This operator is responsible for rotating lib3d artifacts
    /// </summary>
    public class Op3DRotate : Op3DBaseTransform
    {
        #region data fields/members

        /// <summary>
        /// Rotation centre for the whole drag; computed once in BeginTransform so every increment
        /// of one drag turns about the same point.
        /// </summary>
        Point3 _origin = Point3.Zero;
        /// <summary>
        /// Sum of all valid increments since BeginTransform; only the constrained-ring path adds to
        /// it, so it stays zero while dragging with Options None.
        /// </summary>
        private Vector3 _angle = Vector3.Zero;
        /// <summary>
        /// Rotation applied by the latest DoTransform; Invalid when either point could not be
        /// resolved.
        /// </summary>
        private Vector3 _angleIncrement = Vector3.Zero;

        /// <summary>
        /// By default the None ring (when the rotation vector from effectuated from raw-2D points of user moves which is quaternion like)
        /// is allowed, but thats not required always, set this external bool using to disable this
        /// </summary>
        internal bool DisableNoneOption { get; set; }

        #endregion

        #region ctor

        /// <summary>
        /// C'tor. Ctor.
        /// </summary>
        public Op3DRotate(IGraphicsControl graphicsControl, IPropertyReflectionEditor propertyEditor)
            : base(graphicsControl, propertyEditor)
        {
        }

        #endregion

        #region R3DManipulatorRotationRotation
        /// <summary>
        /// gets the manipulator
        /// </summary>
        private R3DRotateManipulator ManipulatorRotation { get => _manip as R3DRotateManipulator; }
        #endregion

        #region Overridden methods from Op3DTransform

        /// <summary>
        /// Rotation uses the view's own rotate manipulator; with no View3D this returns null.
        /// </summary>
        protected override R3DManipulator FindManipulatorRenderable()
        {
            return View3D?.Rotation3DManipulator;
        }

        /// <summary>
        /// Begins the transform. Keeps track what renderables exist in the view. If a renderable
        /// disappears we could not do anything meaningful.
        /// </summary>
        /// <param name="eventArgs">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        protected override void BeginTransform(FMouseEventArgs eventArgs)
        {
            HideAngleWedge();
            // Origin must be fixed before the free-rotation start point, which is mapped relative
            // to the origin's window position.
            _origin = ComputeOrigin();
            _angle = Vector3.Zero;

            // With no ring picked the drag is a free trackball rotation; otherwise the start is
            // the clip point on the chosen ring.
            if (_manip.Options == Manipulator3DOptions.None)
            {
                _ptFirst = _ptLast = (Point3)MapWindowPointToSphere(eventArgs.WindowLoc - _View.WorldToWindow(_origin));
            }
            else
                _ptFirst = _ptLast = _clipPoint;
            // An invalid start point leaves the base transform unstarted.
            if (_ptFirst.IsValid())
                base.BeginTransform(eventArgs);
        }


        /// <summary>
        /// Performs the transform. Computes the increment and rotates the renderables that are watched.
        /// </summary>
        /// <param name="eventArgs">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        protected override void DoTransform(FMouseEventArgs eventArgs)
        {
            if (_manip.Options == Manipulator3DOptions.None)
            {
                // When free rotation is disabled, a drag with no ring picked does nothing at all.
                if (DisableNoneOption)
                    return;
                _ptNew = (Point3)MapWindowPointToSphere(eventArgs.WindowLoc - _View.WorldToWindow(_origin));
                // Both sphere points are already relative to the origin, so they are passed
                // without subtracting it again.
                _angleIncrement = GetRotationVector(_ptLast, _ptNew);
            }
            else
            {
                _ptNew = _clipPoint;
                // Ring points are world positions, so the origin is subtracted to get vectors
                // about the rotation centre.
                _angleIncrement = GetRotationVector(_ptLast - _origin, _ptNew - _origin);
                if (_angleIncrement.IsValid())
                {
                    _angle += _angleIncrement;
                    // The wedge is drawn from the first grab direction to the accumulated angle,
                    // so it shows the total turn, not the last step.
                    ShowAngleWedge(_ptFirst - _origin, _angle);
                }
            }

            // Only a valid increment moves the parts and advances _ptLast; otherwise the next move
            // is measured from the same last point.
            if (_angleIncrement.IsValid())
            {
                foreach (var renderable in SelectedObjects.WhereNotNull())
                    RotateRenderable(renderable, _angleIncrement, _origin);
                // The previous last point is kept before it is overwritten.
                _ptLastCached = _ptLast;
                _ptLast = _ptNew;
                base.DoTransform(eventArgs);
            }
        }

        /// <summary>
        /// End the transform. 
        /// </summary>
        /// <param name="E"></param>
        protected override void EndTransform(FMouseEventArgs E)
        {
            HideAngleWedge();
            base.EndTransform(E);
        }

        public override string GetName()
        {
            return "OpRotate";
        }


        #endregion

        #region helper members

        /// <summary>
        /// rotates a renderable rnd using a world rotation wRot and a world rotation center wCenter.
        /// </summary>
        /// <param name="rnd">The <see cref="ITransformRenderable"/> instance to be rotated </param>
        /// <param name="wRot">The <see cref="E:wRot"/> world rotation.</param>
        /// <param name="wCenter">The <see cref="Point3"/> instance representing the rotation center.</param>
        private void RotateRenderable(ITransformRenderable rnd, Vector3 wRot, Point3 wCenter)
        {
            // Rotation arrives in world terms but RotateBy works in the parent's local space, so
            // both centre and axis are converted.
            Matrix4 currentTransformation = rnd.Parent.GetNetTransform();
            Matrix4 lRot = Matrix4.FromRotation(currentTransformation.Rotation);
            // The centre is a point, so it takes the full inverse including translation.
            Point3 lCenter = currentTransformation.Inverse() * wCenter;
            // The rotation vector is a direction, so only the rotation part is inverted;
            // translation must not shift it.
            Vector3 lRotation = lRot.Inverse() * wRot;
            rnd.RotateBy(lRotation, lCenter);
        }

        /// <summary>
        /// Maps a 2D point in window coordinates to its 3D sphere representation. Ensures
        /// that the computed 3D point lays on the surface of the same unit sphere that is used when rotating a view.
        /// the mapping takes place in the view plane.
        /// </summary>
        /// <param name="point">2D point in window coordinates.</param>
        /// <returns><see cref="Vector3"/> 3D point lying on the surface of the computed sphere.</returns>
        private Vector3 MapWindowPointToSphere(Point3 point)
        {
            // Basically what we are doing is to treat the 2D window point as the projection of
            // a 3D point onto the x-y plane in the current view. If the projection lies inside the
            // unit sphere (as determined by its length) the z component is computed so that the
            // point lies on the sphere; otherwise we normalize the projection vector and set the
            // z component to zero. Either way the computed 3D point lies on the surface of a unit
            // sphere, no matter where in the window the projected 2D point is located.
            var len = point.x * point.x + point.y * point.y;
            // Example: (0.6, 0.8) has length 1 and maps to z 0; (0.3, 0.4) has length 0.5 and maps
            // to z = sqrt(0.75), about 0.866.
            float length = (float)Math.Sqrt(len);
            // Outside the unit circle the point is pushed onto the sphere's rim, which keeps 1 -
            // len from going negative in the square root.
            if (length > 1.0f)// outside of the unit sphere
            {
                return new Vector3(point.x / length, point.y / length, 0.0f);
            }
            else // inside of the unit sphere
            {
                return new Vector3(point.x, point.y, (float)Math.Sqrt(1 - len));
            }
        }

        /// <summary>
        /// Given two 3D points in space computes a vector normal to those two vectors and the center of rotation
        /// as a vector. the origin of the coordinte system serves as the center of rotation.
        /// </summary>
        /// <param name="v1">The <see cref="Vector3"/> instance representing the 3D starting point in space.</param>
        /// <param name="v2">The <see cref="Vector3"/> instance representing the 3D ending point in space. </param>
        /// <returns>The <see cref="Vector3"/> instance representing the normal vector of the plane formed by the two input points
        /// and the center of rotation. </returns>
        private Vector3 GetRotationVector(Vector3 v1, Vector3 v2)
        {
            if (v1.IsValid() && v2.IsValid())
            {
                // The rotation that turns v1 onto v2, returned as a rotation vector.
                Matrix4 r = Matrix4.FromRotation(v1, v2);

                return r.Rotation;
            }
            // Callers test IsValid on this result before applying anything.
            return Vector3.Invalid;
        }
        private void ShowAngleWedge(Point3 anchor, Vector3 angle)
        {
            ManipulatorRotation?.ShowAngle(anchor, angle);
        }
        private void HideAngleWedge()
        {
            ManipulatorRotation?.HideAngle();
        }

        #endregion

        #region public methods
        /// <summary>
        /// Total angle of the current drag, as shown by the wedge.
        /// </summary>
        public Vector3 Angle { get => _angle; }
        public Vector3 AngleIncrement { get => _angleIncrement; }
        #endregion

    }
}
