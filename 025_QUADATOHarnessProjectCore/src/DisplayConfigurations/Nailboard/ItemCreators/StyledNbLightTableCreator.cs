/*
 * Limits the special-component table creator to nailboard lights, so light occurrences are the
 * ones that control table creation.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    internal class StyledNbLightTableCreator : StyledSpecialComponentTableCreator
    {
        public StyledNbLightTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        protected override IEnumerable<ProjectCore.Occurrences.BaseOccurrence> GetControllingOccs(IEnumerable<ProjectCore.Occurrences.BaseOccurrence> occs)
        {
            // OfType keeps only light occurrences and skips nulls. Any other kind in the input is
            // ignored rather than rejected.
            return occs.OfType<OccNLight>();
        }
    }
}
