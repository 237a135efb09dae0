/*
 * Specializes the special-component table creator for capacitors. GetControllingOccs narrows the
 * incoming occurrences to OccCCapacitor. CreateMyTable wraps one master component in an
 * OccNCapacitorTable on the drawing.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using System.Collections.Generic;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.Core.LibEntities;
    using System.Linq;

    /// <summary>
    /// Styled creator of capacitor tables
    /// </summary>
    class StyledCdCapacitorTableCreator : StyledCdSpecialComponentTableCreator
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="nailboard">nailboard</param>
        /// <param name="forceCreate">force creation</param>
        /// <param name="forceRemove">force removal</param>
        public StyledCdCapacitorTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        protected override OccNBaseComponentTable CreateMyTable(OccCSpecialComponentBase specialCompMaster)
        {
            // The as-cast hands null to the table constructor when the master is not an
            // OccCCapacitor.
            return new OccNCapacitorTable(_drawing, specialCompMaster as OccCCapacitor);
        }

        protected override IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs)
        {
            // OfType filters lazily and drops nulls as well as other types, so an input with no
            // capacitors yields an empty sequence.
            return occs.OfType<OccCCapacitor>();
        }
    }
}
