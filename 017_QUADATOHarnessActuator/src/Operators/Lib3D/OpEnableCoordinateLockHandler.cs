/*
 * Handler type that passes a normal vector when a coordinate lock is enabled.
 */
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
    public delegate void OpEnableCoordinateLockHandler(object sender, Vector3 Normal);
}
