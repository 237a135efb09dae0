using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics
{
    /// <summary>
    /// The camera of a graphics control: the stored view (position, target, up, field size) plus
    /// the moves operators make (dolly, orbit, roll, zoom), each telling the control to update.
    /// </summary>
    [Serializable, SerializedClass("camera")]
    public class Camera : CameraBase
    {
        public Camera() { }

        public Camera(IGraphicsControl control)
        {
            GraphicControl = control;
        }

        /// <summary>The control the camera belongs to (derived cameras move its kernel camera through it).</summary>
        [NonSerialized]
        protected IGraphicsControl _gc;

        public IGraphicsControl GraphicControl
        {
            get => _gc;
            set => _gc = value;
        }

        public event EventHandler Updated;

        public override CameraBase Clone()
        {
            return new Camera(GraphicControl) { Position = Position, Target = Target, Up = Up, Width = Width, Height = Height };
        }

        public Camera MemoryClone() => (Camera)Clone();

        /// <summary>Copies the view of another camera and updates.</summary>
        public void Synchronize(CameraBase other)
        {
            Set(other);
            Update();
        }

        /// <summary>Tells the control the camera changed (it redraws).</summary>
        public void Update()
        {
            UpdateOnly();
            GraphicControl?.UpdateCamera();
        }

        /// <summary>Raises the change unless <paramref name="silent"/>; makes the control redraw when <paramref name="redraw"/>.</summary>
        public void Update(bool silent, bool redraw)
        {
            if (!silent)
                UpdateOnly();
            if (redraw)
                GraphicControl?.UpdateCamera();
        }

        /// <summary>Raises the change without redrawing.</summary>
        public void UpdateOnly() => Updated?.Invoke(this, EventArgs.Empty);

        /// <summary>Moves position and target together by a vector in view space (x right, y up, z forward).</summary>
        public void Dolly(float x, float y, float z)
        {
            Vector3 fwd = Target - Position;
            fwd.Normalize();
            Vector3 up = Up;
            up.Normalize();
            Vector3 right = fwd.Cross(up);
            right.Normalize();
            Vector3 d = right * x + up * y + fwd * z;
            Position = Position + d;
            Target = Target + d;
        }

        /// <summary>Turns the position about the target (angles in radians: left-right, up-down).</summary>
        public virtual void Orbit(float horizontal, float vertical)
        {
            Vector3 offset = Position - Target;
            offset = Matrix4.FromRotation(horizontal, Up).TransformVector(offset);
            Vector3 fwd = -offset;
            fwd.Normalize();
            Vector3 right = fwd.Cross(Up);
            right.Normalize();
            var rot = Matrix4.FromRotation(vertical, right);
            offset = rot.TransformVector(offset);
            Up = rot.TransformVector(Up);
            Position = Target + offset;
        }

        /// <summary>Turns the up vector about the view direction.</summary>
        public virtual void Roll(float angle)
        {
            Vector3 fwd = Target - Position;
            fwd.Normalize();
            Up = Matrix4.FromRotation(angle, fwd).TransformVector(Up);
        }

        /// <summary>Dolly by a view-space vector (x right, y up, z forward).</summary>
        public virtual void Dolly(Vector3 offset) => Dolly(offset.X, offset.Y, offset.Z);

        /// <summary>Ratio one zoom step scales the field by.</summary>
        public float ZoomRatio { get; set; } = 1.1f;

        public virtual void ZoomIn()
        {
            Zoom(ZoomRatio);
            Update();
        }

        public virtual void ZoomOut()
        {
            Zoom(1f / ZoomRatio);
            Update();
        }

        /// <summary>Brings the view in line with the camera's values (the control redraws).</summary>
        public virtual void Synchronize() => Update();

        /// <summary>Scales the field of view (factor above 1 zooms in).</summary>
        public void Zoom(float factor)
        {
            if (factor <= 0)
                return;
            Width /= factor;
            Height /= factor;
        }

        /// <summary>One zoom step by <paramref name="ratio"/>: in for a positive <paramref name="direction"/>, out otherwise.</summary>
        public void Zoom(int direction, float ratio)
        {
            if (ratio <= 0)
                return;
            Zoom(direction > 0 ? ratio : 1f / ratio);
        }

        /// <summary>Centres the view on a point keeping the direction.</summary>
        public void ZoomTo(Point3 point)
        {
            Vector3 d = point - Target;
            Target = point;
            Position = Position + d;
        }

        /// <summary>The direction turned towards the viewer: reversed when it points away from the camera.</summary>
        public Vector3 AlignVector(Vector3 direction)
        {
            return Vector3.Dot(direction, Target - Position) > 0 ? -direction : direction;
        }

        /// <summary>
        /// A point of the window (-1..1 in both axes, Y up) on the target plane in world space.
        /// </summary>
        public Point3 WindowToWorld(Point3 window)
        {
            Vector3 fwd = Target - Position;
            fwd.Normalize();
            Vector3 up = Up;
            up.Normalize();
            Vector3 right = fwd.Cross(up);
            right.Normalize();
            up = right.Cross(fwd);
            return Target + right * (window.X * Width / 2) + up * (window.Y * Height / 2);
        }

        public Point3 WorldToWindow(Point3 world)
        {
            Vector3 fwd = Target - Position;
            fwd.Normalize();
            Vector3 up = Up;
            up.Normalize();
            Vector3 right = fwd.Cross(up);
            right.Normalize();
            up = right.Cross(fwd);
            Vector3 d = world - Target;
            return new Point3(d.DotProduct(right) * 2 / Width, d.DotProduct(up) * 2 / Height, d.DotProduct(fwd));
        }
    }
}
