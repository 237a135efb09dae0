/*
 * Pairs a path interpolation algorithm choice with a ValueHolder for its radius; both are public
 * fields, set by the constructor and writable afterwards.
 */
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.DataStructures
{
    public class PathInterpolationAlgorithm
    {
        public PathInterpolationAlgorithm(PathInterpolationAlg algorithm, ValueHolder radius)
        {
            Algorithm = algorithm;
            PathInterpolationRadius_VH = radius;
        }

        public PathInterpolationAlg Algorithm;
        public ValueHolder PathInterpolationRadius_VH;
    }
}
