using System;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Transform
{
    /// <summary>
    /// This operator is responsible for rotating simple foldrenderables
    /// </summary>
    public class Op3DRotateSimpleFold : Op3DBaseTransform
    {
        #region Data members
        /// <summary>
        /// Rotation centre, fixed once per drag in BeginTransform.
        /// </summary>
        Point3  _origin = Point3.Zero;
        private Vector3 _angle = Vector3.Zero;
        /// <summary>
        /// Supplies the selected flat points that get folded.
        /// </summary>
        private FlexBaseOrganizer _organizer;
        #endregion
         
        #region ctor

        public Op3DRotateSimpleFold(IGraphicsControl graphicsControl, FlexBaseOrganizer organizer, IPropertyReflectionEditor propertyEditor)
            : base(graphicsControl, propertyEditor)
        {
            _organizer = organizer;
            // LCS is set here on construction.
            LCS = true;
        }

        #endregion

        #region Abstract/Overridables implementation


        protected override R3DManipulator FindManipulatorRenderable()
        {
            return View3D?.SimpleFold3DManipulator;
        }

        ///<summary>
        ///Begin transformation.
        ///</summary>
        ///<returns>None.</returns>
        protected override void BeginTransform(FMouseEventArgs E)
        {
            (_manip as R3DSimpleFoldManipulator).HideAngle();
            _origin = ComputeOrigin();
            _angle = Vector3.Zero;
            // Folding always works from clip points on the manipulator; there is no free trackball
            // path here.
            _ptFirst = _ptLast = _clipPoint;
            base.BeginTransform(E);
        }

        ///<summary>
        ///Continue transformation.
        ///</summary>
        ///<returns>None.</returns>
        protected override void DoTransform(FMouseEventArgs E)
        {
            int foldMode;
            Vector3 lAxis = default(Vector3);
            Vector3Pair v3PairIn, v3PairOut;
            Matrix4 lRotInMatOut;
            
            _ptNew = _clipPoint;
            Vector3 angleIncrement = GetRotationVector(_ptLast - _origin, _ptNew - _origin);
            if (angleIncrement.IsValid())
            {
                foreach (OccFlatPoint fp in _organizer.SelectSet.GetSelectionArray())
                {
                    // The manipulator's Flag (foldMode) is read again for each point: 0 turns only the incoming
                    // orientation, 1 only the outgoing one, 2 twists both about their own
                    // directions.
                    foldMode = (_manip as R3DSimpleFoldManipulator).Flag;
                    if (foldMode == 0)
                    {
                        v3PairIn = MathLib.Matrix4.FromRotation(angleIncrement) * fp.OrientationIn;
                        // A point whose new orientations could not be folded is skipped and keeps
                        // its old orientations; the other points are still updated.
                        if (!OccFlatCable.CanFold(v3PairIn, fp.OrientationOut))
                            continue;
                        fp.OrientationIn = v3PairIn;
                    }
                    else if (foldMode == 1)
                    {
                        v3PairOut = MathLib.Matrix4.FromRotation(angleIncrement) * fp.OrientationOut;
                        if (!OccFlatCable.CanFold(fp.OrientationIn, v3PairOut))
                            continue;
                        fp.OrientationOut = v3PairOut;
                    }
                    else if (foldMode == 2)
                    {
                        // The angle between the two grab vectors, with lAxis filled by the call.
                        var angle =(float)Math3D.GetAngleAndAxis(_ptLast - _origin, _ptNew - _origin, out lAxis, Vector3.Invalid);
                        
                        // Each side twists about its own direction, scaled by how closely that
                        // direction lines up with the drag axis; a direction perpendicular to the
                        // axis gets no twist.
                        float lAngleIn = angle * (fp.OrientationIn.Direction.DotProduct(lAxis));
                        lRotInMatOut = MathLib.Matrix4.FromRotation(lAngleIn, fp.OrientationIn.Direction);
                        // The direction is kept and only the normal is turned, so the cable path
                        // stays put while it twists.
                        v3PairIn = new MathLib.Vector3Pair(fp.OrientationIn.Direction, lRotInMatOut * fp.OrientationIn.Normal);

                        float lAngleOut = angle * (fp.OrientationOut.Direction.DotProduct(lAxis));
                        lRotInMatOut = MathLib.Matrix4.FromRotation(lAngleOut, fp.OrientationOut.Direction);
                        v3PairOut = new MathLib.Vector3Pair(fp.OrientationOut.Direction, lRotInMatOut * fp.OrientationOut.Normal);

                        // Both sides are set together only when the pair can fold, so a point
                        // never ends up half twisted.
                        if (OccFlatCable.CanFold(v3PairIn, v3PairOut))
                            fp.SetOrientations(v3PairIn, v3PairOut);
                    }
                }
            }
            // Unlike Op3DRotate, the last point moves on even when the increment was invalid.
            _ptLastCached = _ptLast;
            _ptLast = _ptNew;
            base.DoTransform(E);
        }

        ///<summary>
        ///End transformation.
        ///</summary>
        ///<returns>None.</returns>
        protected override void EndTransform(FMouseEventArgs E)
        {
            (_manip as R3DSimpleFoldManipulator).HideAngle();
            base.EndTransform(E);
        }

        /// <summary>
        /// Get operator name.
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return "OpSimpleFold";
        }

        /// <summary>
        /// Same trackball mapping as Op3DRotate, with the same length-above-1 branch to avoid a
        /// negative square root.
        /// </summary>
        private Vector3 MapWindowPointToSphere(Point3 point)
        {
            // Basically what we are doing is to treat the 2D window point as the projection of
            // a 3D point onto the x-y plane in the current view. If the projection lies inside the
            // unit sphere (as determined by its length) the z component is computed so that the
            // point lies on the sphere; otherwise we normalize the projection vector and set the
            // z component to zero. Either way the computed 3D point lies on the surface of a unit
            // sphere, no matter where in the window the projected 2D point is located.
            var len = point.x * point.x + point.y * point.y;
            float length = (float)Math.Sqrt(len);
            if (length > 1.0f)// outside of the unit sphere
            {
                return new Vector3(point.x / length, point.y / length, 0.0f);
            }
            else // inside of the unit sphere
            {
                return new Vector3(point.x, point.y, (float)Math.Sqrt(1 - len));
            }
        }

        private Vector3 GetRotationVector(Vector3 v1, Vector3 v2)
        {
            if (v1.IsValid() && v2.IsValid())
            {
                Matrix4 r = Matrix4.FromRotation(v1, v2);

                return r.Rotation;
            }
            return Vector3.Invalid;
        }
        #endregion
    } 
}
