/*
 * Fuse variant of the special-component table creator. GetControllingOccs keeps only OccCFuse
 * occurrences out of a candidate set. CreateMyTable builds an OccNFuseTable on the drawing for one
 * master component, and the base class decides when each hook runs.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using System.Collections.Generic;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.Core.Common;
    using System.Linq;

    /// <summary>
    /// Styled creator of fuse tables
    /// </summary>
    class StyledCdFuseTableCreator : StyledCdSpecialComponentTableCreator
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="nailboard">nailboard</param>
        /// <param name="forceCreate">force creation</param>
        /// <param name="forceRemove">force removal</param>
        public StyledCdFuseTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        protected override OccNBaseComponentTable CreateMyTable(OccCSpecialComponentBase specialCompMaster)
        {
            // A master that is not an OccCFuse reaches the table constructor as null through the
            // as-cast.
            return new OccNFuseTable(_drawing, specialCompMaster as OccCFuse);
        }

        protected override IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs)
        {
            // A lazy filter: nulls and other component types drop out, and an input with no fuses
            // gives an empty sequence.
            return occs.OfType<OccCFuse>();
        }
    }
}
