using System;
using System.Globalization;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.MathLib.Extensions
{
    /// <summary>
    /// Tolerant comparison of real numbers.
    /// </summary>
    public static class RealExtension
    {
        public static bool EqualsWithEps(this float a, float b, float eps = MathUtils.Epsilon) => Math.Abs(a - b) <= eps;

        public static bool EqualsWithEps(this double a, double b, double eps = MathUtils.Epsilon) => Math.Abs(a - b) <= eps;

        /// <summary>True for a finite number (not NaN, not infinite).</summary>
        public static bool IsValid(this float f) => MathUtils.IsFinite(f);

        public static bool IsValid(this double d) => !double.IsNaN(d) && !double.IsInfinity(d);

        public static bool IsNaN(this float f) => float.IsNaN(f);

        public static bool IsNaN(this double d) => double.IsNaN(d);

        public static bool IsInfinity(this float f) => float.IsInfinity(f);

        public static bool IsInfinity(this double d) => double.IsInfinity(d);

        public static bool IsCloseToZero(this float f, float eps = MathUtils.Epsilon) => Math.Abs(f) <= eps;

        public static bool IsCloseToZero(this double d, double eps = MathUtils.Epsilon) => Math.Abs(d) <= eps;

        /// <summary>a &lt; b by more than eps.</summary>
        public static bool DoubleLessWithEps(this double a, double b, double eps = MathUtils.Epsilon) => a < b - eps;

        /// <summary>a &lt; b, or equal within eps.</summary>
        public static bool DoubleLessOrEqualWithEps(this double a, double b, double eps = MathUtils.Epsilon) => a <= b + eps;

        /// <summary>a &lt; b, or equal within eps.</summary>
        public static bool DoubleLessOrEqual(this double a, double b, double eps = MathUtils.Epsilon) => a <= b + eps;

        /// <summary>a &gt; b by more than eps.</summary>
        public static bool DoubleGreatWithEps(this double a, double b, double eps = MathUtils.Epsilon) => a > b + eps;

        /// <summary>a &gt; b, or equal within eps.</summary>
        public static bool DoubleGreatOrEqualWithEps(this double a, double b, double eps = MathUtils.Epsilon) => a >= b - eps;

        /// <summary>a &gt; b by more than eps.</summary>
        public static bool FloatGreatWithEps(this float a, float b, float eps = MathUtils.Epsilon) => a > b + eps;

        public static float Abs(this float f) => Math.Abs(f);

        /// <summary>The number, with values within <see cref="MathUtils.Epsilon"/> of zero made exactly zero.</summary>
        public static float Normalize(this float f) => Math.Abs(f) <= MathUtils.Epsilon ? 0f : f;

        /// <summary>The number as invariant text (decimal point, shortest form that reads back the same).</summary>
        public static string Real2Str(this float f) => f.ToString("R", CultureInfo.InvariantCulture);

        public static string Real2Str(this double d) => d.ToString("R", CultureInfo.InvariantCulture);
    }
}
