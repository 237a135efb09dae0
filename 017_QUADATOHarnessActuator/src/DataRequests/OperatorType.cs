/*
 * Names three input operator kinds that take a position from an edge, a face or a coordinate
 * system. Their implicit values run from 0 to 2.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using System.Diagnostics.CodeAnalysis;
using H3DOps = QUADATO.Harness.Actuator.Operators.Lib3D;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public enum OperatorType
    {
        OpInputPositionEdge,
        OpInputPositionFace,
        OpInputPositionCoordinateSystem
    }
}
