// ToHashSet over the ID comparer keeps the element type of the
// source (HashSet<OccCControlPath> from control paths) - System.Linq's ToHashSet would infer
// BaseOccurrence from the comparer. Callers: CuLayoutGraph, CableDrawingUtilities.ControlPathsAndPoints/.LengthsAndOuterDimensions, FanSupport, ...
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Tools;

namespace QUADATO.Harness.ProjectCore
{
    public static class OccurrenceIDComparerExtension
    {
        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> source, OccurrenceIDComparer comparer) where T : BaseOccurrence
        {
            return new HashSet<T>(source, comparer);
        }
    }
}
