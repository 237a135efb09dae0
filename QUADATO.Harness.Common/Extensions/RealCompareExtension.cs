using System;

namespace QUADATO.Harness.Common.Extensions
{
    /// <summary>
    /// Comparisons of real numbers with a relative tolerance (default 1e-9 of the larger magnitude).
    /// </summary>
    public static class RealCompareExtension
    {
        public const double DefaultRelativeEpsilon = 1e-9;

        private static double Tolerance(double a, double b, double relativeEpsilon)
        {
            return relativeEpsilon * Math.Max(Math.Abs(a), Math.Abs(b));
        }

        /// <summary>Whether a and b differ by at most relativeEpsilon of the larger magnitude.</summary>
        public static bool EqualsRelative(this double a, double b, double relativeEpsilon = DefaultRelativeEpsilon)
        {
            return Math.Abs(a - b) <= Tolerance(a, b, relativeEpsilon);
        }

        public static bool IsLesserOrEqualWithRelativeComparation(this double a, double b, double relativeEpsilon = DefaultRelativeEpsilon)
        {
            return a <= b || a.EqualsRelative(b, relativeEpsilon);
        }

        public static bool IsGreaterOrEqualWithRelativeComparation(this double a, double b, double relativeEpsilon = DefaultRelativeEpsilon)
        {
            return a >= b || a.EqualsRelative(b, relativeEpsilon);
        }

        /// <summary>Whether a and b differ by at most the absolute epsilon.</summary>
        public static bool IsEqual(this double a, double b, double epsilon)
        {
            return Math.Abs(a - b) <= epsilon;
        }

        public static float ToSingle(this double value)
        {
            return (float)value;
        }

        /// <summary>Rounds away the noise of floating point arithmetic (to the given decimals).</summary>
        public static double SmartRound(this double value, int digits = 9)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value;
            }
            return Math.Round(value, Math.Max(0, Math.Min(15, digits)));
        }
    }
}
