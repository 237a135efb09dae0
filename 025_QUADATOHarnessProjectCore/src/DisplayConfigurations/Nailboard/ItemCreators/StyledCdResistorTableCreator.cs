/*
 * Resistor variant of the special-component table creator. GetControllingOccs narrows candidates
 * to OccCResistor, and CreateMyTable builds an OccNResistorTable on the drawing for one master
 * component.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Styled creator of resistor tables
    /// </summary>
    class StyledCdResistorTableCreator : StyledCdSpecialComponentTableCreator
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="nailboard">nailboard</param>
        /// <param name="forceCreate">force creation</param>
        /// <param name="forceRemove">force removal</param>
        public StyledCdResistorTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        protected override OccNBaseComponentTable CreateMyTable(OccCSpecialComponentBase specialCompMaster)
        {
            // A master that is not an OccCResistor becomes null through the as-cast before
            // reaching the table constructor.
            return new OccNResistorTable(_drawing, specialCompMaster as OccCResistor);
        }

        protected override IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs)
        {
            // A lazy filter that drops nulls and other types, giving an empty sequence when no
            // resistors are present.
            return occs.OfType<OccCResistor>();
        }
    }
}
