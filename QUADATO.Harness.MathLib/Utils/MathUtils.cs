using System;

namespace QUADATO.Harness.MathLib.Utils
{
    /// <summary>
    /// Float versions of the scalar math functions and the tolerances the library compares with.
    /// </summary>
    public static class MathUtils
    {
        /// <summary>Default tolerance for float comparisons.</summary>
        public const float Epsilon = 1e-5f;

        public const float PI = (float) Math.PI;
        public const float TwoPI = (float) (2 * Math.PI);
        public const float HalfPI = (float) (Math.PI / 2);
        public const float HALF_PI = HalfPI;
        public const float PI_DIV_4 = (float) (Math.PI / 4);

        public static bool IsFinite(float f) => !float.IsNaN(f) && !float.IsInfinity(f);

        public static bool IsZero(float f) => Math.Abs(f) <= Epsilon;

        public static bool IsZero(double d) => Math.Abs(d) <= Epsilon;

        public static bool IsZero(float f, float eps) => Math.Abs(f) <= eps;

        public static bool EqualsWithEps(float a, float b, float eps = Epsilon) => Math.Abs(a - b) <= eps;

        public static bool EqualsWithEps(double a, double b, double eps = Epsilon) => Math.Abs(a - b) <= eps;

        public static float Abs(float f) => Math.Abs(f);
        public static float Sqrt(float f) => (float) Math.Sqrt(f);
        public static float Sqr(float f) => f * f;
        public static float Sin(float f) => (float) Math.Sin(f);
        public static float Cos(float f) => (float) Math.Cos(f);
        public static float Round(float f) => (float) Math.Round(f);
        public static float Round(float f, int digits) => (float) Math.Round(f, digits);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static int Sgn(float f) => f > 0 ? 1 : f < 0 ? -1 : 0;
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    }

    /// <summary>
    /// Angle conversions and wrapping (radians unless the name says degrees).
    /// </summary>
    public static class AngleUtils
    {
        public const float AnglePIHalves = (float) (Math.PI / 2);
        public const float AnglePITimesThreeHalves = (float) (3 * Math.PI / 2);

        public static float DegreesToRadians(this float degrees) => (float) (degrees * Math.PI / 180.0);
        public static double DegreesToRadians(double degrees) => degrees * Math.PI / 180.0;
        public static float RadiansToDegrees(this float radians) => (float) (radians * 180.0 / Math.PI);
        public static double RadiansToDegrees(double radians) => radians * 180.0 / Math.PI;

        /// <summary>The same angle in [0, 2π).</summary>
        public static float AngleWrapTo2Pi(this float angle)
        {
            double a = angle % (2 * Math.PI);
            if (a < 0)
                a += 2 * Math.PI;
            if (a >= 2 * Math.PI)
                a = 0;
            return (float) a;
        }

        public static float ToAngleIn2PI(float angle) => AngleWrapTo2Pi(angle);

        /// <summary>The same angle in (-π, π].</summary>
        public static float AngleWrapToPi(this float angle)
        {
            double a = AngleWrapTo2Pi(angle);
            if (a > Math.PI)
                a -= 2 * Math.PI;
            return (float) a;
        }

        /// <summary>The turn (radians, in (-π, π]) from angle <paramref name="from"/> to angle <paramref name="to"/> the short way round.</summary>
        public static float GetMinimalAngleDifference(this float from, float to) => AngleWrapToPi(to - from);

        /// <summary>Counter-clockwise angle from <paramref name="start"/> to <paramref name="end"/> in [0, 2π).</summary>
        public static float AngleOfSectorIn2PI(float start, float end) => AngleWrapTo2Pi(end - start);

        /// <summary>
        /// The quadrant (1 to 4, counter-clockwise from +X: [0, π/2) is 1) of the direction opposite to
        /// <paramref name="angle"/> (turned by π).
        /// </summary>
        public static int QuadrantReverse(float angle)
        {
            double reverse = AngleWrapTo2Pi(angle + (float) Math.PI);
            return Math.Min(4, (int) (reverse / (Math.PI / 2)) + 1);
        }

        /// <summary>
        /// Angle in (-π, π] that turns <paramref name="from"/> into <paramref name="to"/>, positive when the turn is
        /// counter-clockwise seen from the tip of <paramref name="axis"/>.
        /// </summary>
        public static float CalculateSignedAngle(Vector3 from, Vector3 to, Vector3 axis)
        {
            Vector3 f = from.Normalized(), t = to.Normalized();
            double angle = Math.Atan2(Vector3.Cross(f, t).Length, Math.Max(-1f, Math.Min(1f, f.Dot(t))));
            if (Vector3.Cross(f, t).Dot(axis) < 0)
                angle = -angle;
            return (float) angle;
        }
    }

    /// <summary>
    /// Identifiers: new GUIDs and their text forms.
    /// </summary>
    public static class GuidUtils
    {
        /// <summary>A new identifier in the text form of <see cref="GUIDtoString"/> (identifiers are kept as strings).</summary>
        public static string GenerateGUID() => GUIDtoString(Guid.NewGuid());

        /// <summary>The GUID as 32 hex digits without braces or dashes.</summary>
        public static string GUIDtoString(this Guid g) => g.ToString("N");

        /// <summary>Reads a GUID in any of the usual text forms; <see cref="Guid.Empty"/> when the text is none.</summary>
        public static Guid ToGUID(string s)
        {
            return Guid.TryParse(s, out Guid g) ? g : Guid.Empty;
        }

        /// <summary>The 16 bytes of the GUID as URL-safe base64 without padding (22 characters).</summary>
        public static string EncodeGuidToBase64String(Guid g)
        {
            return Convert.ToBase64String(g.ToByteArray()).Replace('/', '_').Replace('+', '-').TrimEnd('=');
        }

        /// <summary>The same for an ID in text form (an unreadable ID encodes as the empty GUID).</summary>
        public static string EncodeGuidToBase64String(this string id)
        {
            return EncodeGuidToBase64String(ToGUID(id));
        }
    }
}
