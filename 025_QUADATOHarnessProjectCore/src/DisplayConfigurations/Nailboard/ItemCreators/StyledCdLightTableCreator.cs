/*
 * Light variant of the special-component table creator. GetControllingOccs picks the OccCLight
 * occurrences from a candidate set. CreateMyTable then builds an OccNLightTable on the drawing for
 * one such master, and the base class decides when each hook is called.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using System.Collections.Generic;
    using System.Linq;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Core.Common;

    /// <summary>
    /// Styled creator of light tables
    /// </summary>
    class StyledCdLightTableCreator : StyledCdSpecialComponentTableCreator
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="nailboard">nailboard</param>
        /// <param name="forceCreate">force creation</param>
        /// <param name="forceRemove">force removal</param>
        public StyledCdLightTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        protected override OccNBaseComponentTable CreateMyTable(OccCSpecialComponentBase specialCompMaster)
        {
            // The as-cast gives null for a master that is not an OccCLight, and that null goes
            // into the table constructor.
            return new OccNLightTable(_drawing, specialCompMaster as OccCLight);
        }

        protected override IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs)
        {
            // Lazy filtering: nulls and non-light types drop out, and an input without lights
            // yields an empty sequence.
            return occs.OfType<OccCLight>();
        }
    }
}
