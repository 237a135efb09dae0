/*
 * ScaleAroundCenter is a value type that pairs a scale vector with the center point it is applied
 * around.
 */
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Common
{
    public struct ScaleAroundCenter
    {
        public Vector3 Scale;
        public Point3 Center;

        public ScaleAroundCenter(Vector3 scale, Point3 center)
        {
            Scale = scale;
            Center = center;
        }
    }
}
