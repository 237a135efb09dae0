/*
 * RotationAroundCenter is a value type that bundles a rotation vector, the center point it turns
 * around and an Absolut flag. The two-argument constructor leaves Absolut false. DebuggerDisplay
 * prints all three fields for the debugger.
 */
using System.Diagnostics;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Common
{

    [DebuggerDisplay("{DebuggerDisplay}")]
    public struct RotationAroundCenter : IDebuggerDisplayable

    {
        public string DebuggerDisplay => "RotationAroundCenter: Absolute {0}, Rotation: {1}, Center: {2}".FormatMe(Absolut, Rotation, Center);

        public Point3 Center;
        public Vector3 Rotation;
        public bool Absolut;

        public RotationAroundCenter(Vector3 rotation,Point3 center)
        {
            Center = center;
            Rotation = rotation;
            Absolut = false;
        }
        public RotationAroundCenter(Vector3 rotation,Point3 center, bool absolut) : this(rotation, center)
        {
            Absolut = absolut;
        }
    }
}
