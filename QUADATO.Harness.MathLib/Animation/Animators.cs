// The value animators 022's graphics plug-in uses to move the camera smoothly
// (HoopsControl): a value eases from its start to its end value over `smoothness` seconds.
using System;

namespace QUADATO.Harness.MathLib.Animation
{
    /// <summary>
    /// Eases a value from a start to an end value: Start(from, to, smoothness) begins, each Update(dt) advances by dt
    /// seconds; ResultValue is the current value (smooth-step: slow at both ends); IsAnimating turns false once the
    /// end value is reached (after smoothness seconds; at once for a smoothness of 0 or less).
    /// </summary>
    public abstract class Animator<T>
    {
        private T _from;
        private T _to;
        private float _duration;
        private float _elapsed;

        public bool IsAnimating { get; private set; }

        public T ResultValue { get; private set; }

        public void Start(T from, T to, float smoothness)
        {
            _from = from;
            _to = to;
            _duration = smoothness;
            _elapsed = 0f;
            IsAnimating = smoothness > 0f;
            ResultValue = IsAnimating ? from : to;
        }

        public void Update(float dt)
        {
            if (!IsAnimating) return;
            _elapsed += Math.Max(0f, dt);
            if (_elapsed >= _duration)
            {
                ResultValue = _to;
                IsAnimating = false;
                return;
            }
            float t = _elapsed / _duration;
            ResultValue = Interpolate(_from, _to, t * t * (3f - 2f * t));
        }

        protected abstract T Interpolate(T from, T to, float t);
    }

    public class FloatAnimator : Animator<float>
    {
        protected override float Interpolate(float from, float to, float t) => from + (to - from) * t;
    }

    public class Vector3Animator : Animator<Vector3>
    {
        protected override Vector3 Interpolate(Vector3 from, Vector3 to, float t) => from + (to - from) * t;
    }

    /// <summary>Turns along the shortest arc (spherical interpolation).</summary>
    public class QuaternionAnimator : Animator<Quaternion>
    {
        protected override Quaternion Interpolate(Quaternion from, Quaternion to, float t)
        {
            float dot = from.Dot(to);
            if (dot < 0f)
            {
                to = new Quaternion(-to.X, -to.Y, -to.Z, -to.W);
                dot = -dot;
            }
            float a, b;
            if (dot > 0.9995f)
            {
                a = 1f - t;
                b = t;
            }
            else
            {
                double theta = Math.Acos(dot);
                double sin = Math.Sin(theta);
                a = (float)(Math.Sin((1 - t) * theta) / sin);
                b = (float)(Math.Sin(t * theta) / sin);
            }
            var q = new Quaternion(a * from.X + b * to.X, a * from.Y + b * to.Y, a * from.Z + b * to.Z, a * from.W + b * to.W);
            float len = (float)Math.Sqrt(q.Dot(q));
            return len > 0f ? new Quaternion(q.X / len, q.Y / len, q.Z / len, q.W / len) : q;
        }
    }
}
