/*
 * Points the special-component table creator at splice points. Splice point occurrences become the
 * controlling occurrences, and table handling itself is inherited unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    internal class StyledNbSpliceTableCreator : StyledSpecialComponentTableCreator
    {
        public StyledNbSpliceTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        protected override IEnumerable<ProjectCore.Occurrences.BaseOccurrence> GetControllingOccs(IEnumerable<ProjectCore.Occurrences.BaseOccurrence> occs)
        {
            // Only splice point occurrences pass this filter, and nulls are skipped. The sequence
            // is evaluated lazily, each time the caller enumerates it.
            return occs.OfType<OccNSplicePoint>();
        }
    }
}
