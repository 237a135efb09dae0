/*
 * Merges the bounding boxes of occurrences into one Box, using only graph occurrences whose
 * renderable is a BaseRenderable_NI.
 */
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public static class EnumerableExtensions
    {
        public static Box SumBoundingBoxes(this IEnumerable<BaseOccurrence> occs)
        {
            var boxes = new LinkedList<Box>();

            foreach (var occ in occs)
            {
                // Occurrences that are not BaseGraphOcc, or whose renderable is null or of another
                // type, add nothing to the sum.
                if (occ is BaseGraphOcc bOcc)
                {
                    if (bOcc.GetRenderable() is BaseRenderable_NI renderable)
                    {
                        boxes.AddLast(renderable.BoundingBox);
                    }
                }
            }

            return boxes.Sum();
        }
    }
}
