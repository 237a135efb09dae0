/*
 * Holds a camera as an eye position, an aim point, an up vector and a view width and height, all
 * marked for serialization, and snaps it to standard axis-aligned or diagonal views. A static
 * table maps each ViewMode to candidate pairs of unit direction and up vector. SetUpSTDView
 * applies the first pair of a mode, while SetUpClosestSTDView applies the pair whose look-at
 * orientation is nearest to the current one. Both keep Target and the eye-to-target distance and
 * change only Position and Up. Clone and Set copy the five fields, and Update is an empty hook for
 * derived cameras that nothing in this class calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Graphicals
{
    /// <summary>
    /// Basic camera, forming view. In future render camera will derive from this (and the rays, glimpses, cam dirs etc. will be moved there). 
    /// </summary>
    [Serializable(), SerializedClassAttribute("cambase")]
    public class CameraBase
    {
        /// <summary>
        /// Eye point. The standard-view methods rewrite it as Target plus a unit direction scaled
        /// by the current eye-to-target distance.
        /// </summary>
        [Serialized("pos")] public Point3 Position;
        /// <summary>
        /// Aim point. No method here changes it, so applying a standard view swings the camera
        /// around it at a fixed distance.
        /// </summary>
        [Serialized("targ")] public Point3 Target;
        /// <summary>
        /// Up direction. It is passed to the look-at matrix in SetUpClosestSTDView and replaced by
        /// the table's up vector when a standard view is applied.
        /// </summary>
        [Serialized("up")] public Vector3 Up;
        /// <summary>
        /// Width and Height default to 2. In this class they are only copied, by Clone and Set, and
        /// never read for any computation.
        /// </summary>
        [Serialized("w")] public float Width = 2;
        [Serialized("h")] public float Height = 2;

        /// <summary>
        /// These are float values of one over the square root of two and of three. With two or
        /// three such components, the table's diagonal directions have length 1, since 2 × 0.7071²
        /// ≈ 1 and 3 × 0.5774² ≈ 1, so scaling them by the distance keeps that distance.
        /// </summary>
        private const float OneOverSqrt2 = 0.70710677f;
        private const float OneOverSqrt3 = 0.57735026f;


        /// <summary>
        /// <br>Null constructor, defaults:</br>
        /// <br><c><see cref="Position"/> = new Vector3(0, -1, 0);</c></br>
        /// <br><c><see cref="Target"/> = <see cref="Vector3.Zero"></see>;</c></br>
        /// <br><c><see cref="Up"/> = Z axis; //up = up vector, basically Z = up. Do note Z axis has to be far off the view direction.</c></br>
        /// <br><c><see cref="Width"/> = 2;</c></br>
        /// <br><c><see cref="Height"/> = 2;</c></br>
        ///
        /// </summary>
        public CameraBase()
        {
            // (0, -1, 0) is one unit from the origin target along negative Y. This is the same
            // direction as the first Front entry of the standard-view table, so a new camera
            // already matches that view's position.
            Position = Point3.UnitY * -1; // camera initial position
            Target = Point3.Zero; // camera initial aim
            Up = Point3.UnitZ; //up = up vector, basically Z = up.
        }





        /// <summary>
        /// Creates a copy of a camera. It's worth noting some classes, like <see cref="RCamera"/> might have something important correctly copied.
        /// <br></br>
        /// Thefore it's better to always call this on the instanced class you need copied, instead of creating a base camera, cloning, then setting.
        /// </summary>
        /// <returns></returns>
        public virtual CameraBase Clone()
        {
            // Copies only the five base fields into a new plain CameraBase. A derived camera that
            // does not override this gets a base-class copy back, not an instance of its own type.
            return new CameraBase() { Position = this.Position, Target = this.Target, Up = this.Up, Width = this.Width, Height = this.Height };
        }


        /// <summary>
        /// Overwrites this camera's fields in place with those of cam, so the same instance, and
        /// anyone holding it, sees the new view. A null cam throws NullReferenceException on the
        /// first field read, and Update is not called afterwards.
        /// </summary>
        public void Set(CameraBase cam)
        {
            Position = cam.Position;
            Target = cam.Target;
            Up = cam.Up;
            Width = cam.Width;
            Height = cam.Height;
        }



        /// <summary>
        /// Creates a vector going from AimPos to CameraPos.
        /// </summary>
        /// <returns></returns>
        /// <summary>
        /// Tells the view showing the camera that it changed (018 Camera3D calls it after SetUpSTDView). A plain
        /// camera belongs to no view, so it does nothing; the Graphics control's camera redraws its view.
        /// </summary>
        public virtual void Update()
        {
        }

        /// <summary>
        /// Builds a Vector3 from Position and Target with the two-point constructor. SetUpSTDView
        /// uses the same constructor with the arguments in the other order, but only reads its
        /// length.
        /// </summary>
        public Vector3 AsVector()
        {
            return new Vector3(Position, Target);
        }

        /// <summary>
        /// Maps each ViewMode to its candidate (direction, up) pairs, where direction is a unit
        /// vector from Target towards the eye. Single-axis and two-axis modes list four candidates,
        /// and the six single-axis modes step the up vector around in quarter turns. The three-axis
        /// corners list six candidates, one per signed axis, and Iso lists one. SetUpSTDView uses
        /// only the first entry, so its order decides the default up vector, while
        /// SetUpClosestSTDView scans every entry.
        /// </summary>
        private static readonly IReadOnlyDictionary<ViewMode, IReadOnlyList<(Point3 pos, Vector3 up)>> _stdViews = new ReadOnlyDictionary<ViewMode, IReadOnlyList<(Point3, Vector3)>>(
            new Dictionary<ViewMode, IReadOnlyList<(Point3, Vector3)>>()
            {
                {ViewMode.Top, new List<(Point3 ,Vector3 )>{
                    (new Point3(0 , 0 , 1), Vector3.UnitY),
                    (new Point3(0 , 0 , 1), Vector3.UnitX),
                    (new Point3(0 , 0 , 1), Vector3.NegativeUnitY),
                    (new Point3(0 , 0 , 1), Vector3.NegativeUnitX),
                }.AsReadOnly() },
                {ViewMode.Bottom, new List<(Point3 ,Vector3 )>{
                    (new Point3(0, 0 , -1), Vector3.UnitY),
                    (new Point3(0, 0 , -1), Vector3.UnitX),
                    (new Point3(0, 0 , -1), Vector3.NegativeUnitY),
                    (new Point3(0, 0 , -1), Vector3.NegativeUnitX),
                }.AsReadOnly() },
                {ViewMode.Back, new List<(Point3 ,Vector3 )>{
                    (new Point3(0, 1, 0), Vector3.UnitZ),
                    (new Point3(0, 1, 0), Vector3.UnitX),
                    (new Point3(0, 1, 0), Vector3.NegativeUnitZ),
                    (new Point3(0, 1, 0), Vector3.NegativeUnitX),
                }.AsReadOnly() },
                {ViewMode.Front, new List<(Point3 ,Vector3 )>{
                    (new Point3(0, -1, 0), Vector3.UnitZ),
                    (new Point3(0, -1, 0), Vector3.UnitX),
                    (new Point3(0, -1, 0), Vector3.NegativeUnitZ),
                    (new Point3(0, -1, 0), Vector3.NegativeUnitX),
                }.AsReadOnly() },
                {ViewMode.Right, new List<(Point3 ,Vector3 )>{
                    (new Point3(1, 0, 0), Vector3.UnitZ),
                    (new Point3(1, 0, 0), Vector3.UnitY),
                    (new Point3(1, 0, 0), Vector3.NegativeUnitZ),
                    (new Point3(1, 0, 0), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.Left, new List<(Point3 ,Vector3 )>{
                    (new Point3(-1, 0, 0), Vector3.UnitZ),
                    (new Point3(-1, 0, 0), Vector3.UnitY),
                    (new Point3(-1, 0, 0), Vector3.NegativeUnitZ),
                    (new Point3(-1, 0, 0), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.FrontRight, new List<(Point3 ,Vector3 )>{
                    (new Point3(OneOverSqrt2, -OneOverSqrt2, 0 ), Vector3.UnitZ),
                    (new Point3(OneOverSqrt2, -OneOverSqrt2, 0 ), Vector3.NegativeUnitZ),
                    (new Point3(OneOverSqrt2, -OneOverSqrt2, 0 ), Vector3.UnitX),
                    (new Point3(OneOverSqrt2, -OneOverSqrt2, 0 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.RightBack, new List<(Point3 ,Vector3 )>{
                    (new Point3(OneOverSqrt2, OneOverSqrt2, 0 ), Vector3.UnitZ),
                    (new Point3(OneOverSqrt2, OneOverSqrt2, 0 ), Vector3.NegativeUnitZ),
                    (new Point3(OneOverSqrt2, OneOverSqrt2, 0 ), Vector3.UnitX),
                    (new Point3(OneOverSqrt2, OneOverSqrt2, 0 ), Vector3.UnitY),
                }.AsReadOnly() },
                {ViewMode.BackLeft, new List<(Point3 ,Vector3 )>{
                    (new Point3(-OneOverSqrt2, OneOverSqrt2, 0 ), Vector3.UnitZ),
                    (new Point3(-OneOverSqrt2, OneOverSqrt2, 0 ), Vector3.NegativeUnitZ),
                    (new Point3(-OneOverSqrt2, OneOverSqrt2, 0 ), Vector3.NegativeUnitX),
                    (new Point3(-OneOverSqrt2, OneOverSqrt2, 0 ), Vector3.UnitY),
                }.AsReadOnly() },
                {ViewMode.LeftFront, new List<(Point3 ,Vector3 )>{
                    (new Point3(-OneOverSqrt2, -OneOverSqrt2, 0 ), Vector3.UnitZ),
                    (new Point3(-OneOverSqrt2, -OneOverSqrt2, 0 ), Vector3.NegativeUnitZ),
                    (new Point3(-OneOverSqrt2, -OneOverSqrt2, 0 ), Vector3.NegativeUnitX),
                    (new Point3(-OneOverSqrt2, -OneOverSqrt2, 0 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.FrontTop, new List<(Point3 ,Vector3 )>{
                    (new Point3(0, -OneOverSqrt2, OneOverSqrt2 ), Vector3.UnitZ),
                    (new Point3(0, -OneOverSqrt2, OneOverSqrt2 ), Vector3.NegativeUnitY),
                    (new Point3(0, -OneOverSqrt2, OneOverSqrt2 ), Vector3.UnitX),
                    (new Point3(0, -OneOverSqrt2, OneOverSqrt2 ), Vector3.NegativeUnitX),
                }.AsReadOnly() },
                {ViewMode.TopBack, new List<(Point3 ,Vector3 )>{
                    (new Point3(0, OneOverSqrt2, OneOverSqrt2 ), Vector3.UnitZ),
                    (new Point3(0, OneOverSqrt2, OneOverSqrt2 ), Vector3.UnitY),
                    (new Point3(0, OneOverSqrt2, OneOverSqrt2 ), Vector3.UnitX),
                    (new Point3(0, OneOverSqrt2, OneOverSqrt2 ), Vector3.NegativeUnitX),
                }.AsReadOnly() },
                {ViewMode.BackBottom, new List<(Point3 ,Vector3 )>{
                    (new Point3(0, OneOverSqrt2, -OneOverSqrt2 ), Vector3.UnitY),
                    (new Point3(0, OneOverSqrt2, -OneOverSqrt2 ), Vector3.NegativeUnitZ),
                    (new Point3(0, OneOverSqrt2, -OneOverSqrt2 ), Vector3.UnitX),
                    (new Point3(0, OneOverSqrt2, -OneOverSqrt2 ), Vector3.NegativeUnitX),
                }.AsReadOnly() },
                {ViewMode.BottomFront, new List<(Point3 ,Vector3 )>{
                    (new Point3(0, -OneOverSqrt2, -OneOverSqrt2 ), Vector3.NegativeUnitY),
                    (new Point3(0, -OneOverSqrt2, -OneOverSqrt2 ), Vector3.NegativeUnitZ),
                    (new Point3(0, -OneOverSqrt2, -OneOverSqrt2 ), Vector3.UnitX),
                    (new Point3(0, -OneOverSqrt2, -OneOverSqrt2 ), Vector3.NegativeUnitX),
                }.AsReadOnly() },
                {ViewMode.RightTop, new List<(Point3 ,Vector3 )>{
                    (new Point3(OneOverSqrt2, 0 ,OneOverSqrt2 ), Vector3.UnitZ),
                    (new Point3(OneOverSqrt2, 0 ,OneOverSqrt2 ), Vector3.UnitX),
                    (new Point3(OneOverSqrt2, 0 ,OneOverSqrt2 ), Vector3.UnitY),
                    (new Point3(OneOverSqrt2, 0 ,OneOverSqrt2 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.TopLeft, new List<(Point3 ,Vector3 )>{
                    (new Point3(-OneOverSqrt2 , 0, OneOverSqrt2 ), Vector3.UnitZ),
                    (new Point3(-OneOverSqrt2 , 0, OneOverSqrt2 ), Vector3.NegativeUnitX),
                    (new Point3(-OneOverSqrt2 , 0, OneOverSqrt2 ), Vector3.UnitY),
                    (new Point3(-OneOverSqrt2 , 0, OneOverSqrt2 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.LeftBottom, new List<(Point3 ,Vector3 )>{
                    (new Point3(-OneOverSqrt2 , 0,-OneOverSqrt2 ), Vector3.NegativeUnitX),
                    (new Point3(-OneOverSqrt2 , 0,-OneOverSqrt2 ), Vector3.NegativeUnitZ),
                    (new Point3(-OneOverSqrt2 , 0,-OneOverSqrt2 ), Vector3.UnitY),
                    (new Point3(-OneOverSqrt2 , 0,-OneOverSqrt2 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.BottomRight, new List<(Point3 ,Vector3 )>{
                    (new Point3(OneOverSqrt2 , 0,-OneOverSqrt2 ), Vector3.UnitX),
                    (new Point3(OneOverSqrt2 , 0,-OneOverSqrt2 ), Vector3.NegativeUnitZ),
                    (new Point3(OneOverSqrt2 , 0,-OneOverSqrt2 ), Vector3.UnitY),
                    (new Point3(OneOverSqrt2 , 0,-OneOverSqrt2 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.FrontTopRight, new List<(Point3 ,Vector3 )>{
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitZ),
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitZ),
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitX),
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitX),
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitY),
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.RightTopBack, new List<(Point3 ,Vector3 )>{
                    (new Point3(OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitZ),
                    (new Point3(OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitZ),
                    (new Point3(OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitX),
                    (new Point3(OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitX),
                    (new Point3(OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitY),
                    (new Point3(OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.BackTopLeft, new List<(Point3 ,Vector3 )>{
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitZ),
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitZ),
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitX),
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitX),
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitY),
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.LeftTopFront, new List<(Point3 ,Vector3 )>{
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitZ),
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitZ),
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitX),
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitX),
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.UnitY),
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.FrontRightBottom, new List<(Point3 ,Vector3 )>{
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitZ),
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitZ),
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitX),
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitX),
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitY),
                    (new Point3(OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.RightBackBottom, new List<(Point3 ,Vector3 )>{
                    (new Point3(OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitZ),
                    (new Point3(OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitZ),
                    (new Point3(OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitX),
                    (new Point3(OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitX),
                    (new Point3(OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitY),
                    (new Point3(OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.BackLeftBottom, new List<(Point3 ,Vector3 )>{
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitZ),
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitZ),
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitX),
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitX),
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitY),
                    (new Point3(-OneOverSqrt3, OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.LeftFrontBottom, new List<(Point3 ,Vector3 )>{
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitZ),
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitZ),
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitX),
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitX),
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.UnitY),
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, -OneOverSqrt3 ), Vector3.NegativeUnitY),
                }.AsReadOnly() },
                {ViewMode.Iso, new List<(Point3 ,Vector3 )>{
                    (new Point3(-OneOverSqrt3, -OneOverSqrt3, OneOverSqrt3), Vector3.Ones),
                }.AsReadOnly() },
            });

        /// <summary>
        /// Provides a set of standard camera views.
        /// </summary>
        /// <param name="v"></param>
        public void SetUpSTDView(ViewMode v)
        {
            // A mode missing from the table falls to the else branch and leaves every field as it
            // was.
            if (_stdViews.ContainsKey(v))
            {
                // Only the length is used: the current eye-to-target distance, which the new
                // position keeps. If Position equals Target the length is 0, and the camera is
                // placed on its own target.
                var dir = new Vector3(Target, Position);
                float len = dir.Length;

                // Takes the first candidate. Every list in the table has at least one entry, so
                // the default tuple is not reached for modes that pass the key check.
                var r = _stdViews[v].FirstOrDefault();

                // For example, the default camera at (0,-1,0) aiming at the origin has len = 1.
                // ViewMode.Top then gives Position (0,0,1) and Up = UnitY, while Target, Width and
                // Height stay unchanged.
                Position = r.pos * len + Target;
                Up = r.up;
            }
            else
            {
                // Reports the missing mode through RedPillMod.ShowMessage rather than altering the
                // camera.
                RedPillMod.ShowMessage("dev.user", $"View {v} not found in standard views collection.");
            }
        }

        /// <summary>
        /// Sets the camera view to the closest standard view. Uses information about how far away the camera frustum forward axis is from the view's forward axis.
        /// <br>Because a lot of views are 180 degrees flipped (and thus view matrix yields same orientations with potentially different direction signs):</br>
        /// <br>We don't test them directly, but we create a look at matrix and compare both quaternions.</br>
        /// </summary>
        /// <param name="v"></param>
        public void SetUpClosestSTDView(ViewMode v)
        {
            if (_stdViews.ContainsKey(v))
            {

                // The distance is taken once, before the loop starts moving Position, so every
                // candidate is placed at the original distance.
                var dir = new Vector3(Target, Position);
                float len = dir.Length;
                
                // The current orientation is expressed as the quaternion of its left-handed
                // look-at matrix. It is computed before the loop, so the assignments inside the
                // loop do not shift the reference being compared against.
                var curQuat = Quaternion.FromMatrix(Matrix4.LookAtLH(Position, Target, Up));
                // The start value is above any possible score. For unit quaternions the dot
                // product lies in [-1, 1], so 1 - dot² lies in [0, 1], and the first candidate
                // always wins its comparison.
                float bestDiff = 4;
                foreach (var vp in _stdViews[v])
                {
                    // Each candidate is placed the same way as in SetUpSTDView, around the
                    // unchanged Target at the original distance.
                    var p = vp.pos * len + Target;
                    var up = vp.up;
                    var qrt = Quaternion.FromMatrix(Matrix4.LookAtLH(p,Target, up));
                    // Squaring the dot product makes q and -q, which describe the same rotation,
                    // score the same. A score of 0 means the orientations are identical, and 1
                    // means they are as far apart as quaternions get.
                    var dt = qrt.Dot(curQuat);
                    var fdt = 1 - (dt * dt);
                    // The comparison is strict, so on a tie the earlier entry in the list stays
                    // chosen.
                    if (fdt < bestDiff)
                    {
                        bestDiff = fdt;
                        // Position and Up are written whenever a better candidate appears, so
                        // after the loop they hold the best one. For example, take the default
                        // camera with ViewMode.Front: the first entry, (0,-1,0) with Up Z,
                        // reproduces the current orientation, scores 0 and cannot be beaten.
                        Position = p;
                        Up = up;
                    }
                }
                // Returning here means the message below is shown only for modes missing from the
                // table.
                return;
            }
            // Reports the missing mode and leaves Position and Up as they were.
            RedPillMod.ShowMessage("dev.user", $"View {v} not found in standard views collection.");
        }
    }


}
