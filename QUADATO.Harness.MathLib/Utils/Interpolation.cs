// The plane bend measure 017's nailboard place-to-point operator asks of
// `Interpolation` (OpN2DPlaceToPoint: where a symbol goes beside a bend of the wire path).
using System;

namespace QUADATO.Harness.MathLib.Utils
{
    public static class Interpolation
    {
        /// <summary>
        /// The distance from the corner <paramref name="corner"/> of the path p1 - corner - p2 to the centre of the arc of
        /// <paramref name="radius"/> that rounds the corner (tangent to both legs): radius / sin(half the angle between
        /// the legs). A straight path gives the radius; the sharper the corner, the farther the centre.
        /// </summary>
        public static float GetArc2DDistance(Point3 p1, Point3 corner, Point3 p2, float radius)
        {
            Vector3 a = (p1 - corner).Normalized();
            Vector3 b = (p2 - corner).Normalized();
            double cos = Math.Max(-1.0, Math.Min(1.0, Vector3.Dot(a, b)));
            double halfSin = Math.Sin(Math.Acos(cos) / 2.0);
            return halfSin <= 1e-9 ? float.PositiveInfinity : (float)(radius / halfSin);
        }
    }
}
