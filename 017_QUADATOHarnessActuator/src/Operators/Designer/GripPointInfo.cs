/*
 * Holds an immutable pairing of a transformation matrix and a grip point type.
 */
namespace QUADATO.Harness.Actuator.Operators.Designer
{
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.Core;

    public class GripPointInfo
    {
        public GripPointInfo(Matrix4 transformation, GripPointType gripPointType)
        {
            this.Transformation = transformation;
            this.GripPointType = gripPointType;
        }

        public Matrix4 Transformation { get; }

        public GripPointType GripPointType { get; }

        /// <summary>
        /// One static instance pairs Identity with the Origin type, and it can be shared because
        /// both properties are get-only.
        /// </summary>
        public static readonly GripPointInfo OriginHandle = new GripPointInfo(Matrix4.Identity, GripPointType.Origin);
    }
}
