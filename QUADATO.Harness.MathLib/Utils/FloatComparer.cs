using System;
using System.Collections.Generic;

namespace QUADATO.Harness.MathLib.Utils
{
    /// <summary>
    /// Orders real numbers, counting numbers closer than <see cref="MathUtils.Epsilon"/> as equal (so a stable sort keeps
    /// nearly equal values in their original order).
    /// </summary>
    public sealed class FloatComparer : IComparer<float>, IComparer<double>
    {
        public static readonly FloatComparer Instance = new FloatComparer();

        public int Compare(float x, float y) => Math.Abs(x - y) <= MathUtils.Epsilon ? 0 : x.CompareTo(y);

        public int Compare(double x, double y) => Math.Abs(x - y) <= MathUtils.Epsilon ? 0 : x.CompareTo(y);
    }
}
