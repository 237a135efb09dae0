/*
 * Walks upward from a cable subpart through GetParentEntity. One method returns the super pins
 * that end the direct parent; the other lists every ancestor layer, nearest first.
 */
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public static class IOccCablesSubpartExtension
    {
        public static IEnumerable<BaseOccurrence> GetParentEndingPins(this IOccCablesSubpart subpart)
        {
            // A null subpart or a subpart with no parent yields an empty sequence rather than
            // null.
            if (subpart == null)
                return Enumerable.Empty<OccSuperPin>();
            var parent = subpart.GetParentEntity();
            if (parent != null)
            {
                IEnumerable<BaseOccurrence> res = from pin in parent.GetEndingPins().OfType<OccSuperPin>() select pin;
                return res;
            }
            return Enumerable.Empty<OccSuperPin>();
        }

        public static IEnumerable<IOccCablesSubpart> GetParentLayersRecursive(this IOccCablesSubpart subpart)
        {
            var parent = subpart.GetParentEntity();
            if (parent == null)
                return Enumerable.Empty<IOccCablesSubpart>();
            // Recursion stops at the first null parent; for a chain A→B→C, calling on A gives B
            // then C.
            return parent.GetParentLayersRecursive().Prepend(parent);
        }
    }
}
