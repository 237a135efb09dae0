/*
 * Turns label occurrences into label symbols for the cable-drawing point item creator. The base
 * first resolves a 2D view, then calls CreateSymbolOccurrence. The returned OccNLabelSymbol is
 * added to the drawing and has its graphics loaded for that view, using the inherited top
 * placement with a 0.01 vertical offset.
 */
namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using MathLib;

    /// <summary>
    /// Styled nail symbol creator for labels
    /// </summary>
    class StyledCdLabelSymbolCreator : StyledCdPointItemCreator<OccCLabel, OccNLabelSymbol>
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="drawing">drawing</param>
        /// <param name="forceCreate">Force creation</param>
        /// <param name="forceRemove">Force removal</param>
        public StyledCdLabelSymbolCreator(Flex2DDrawing drawing, bool forceCreate, bool forceRemove)
            : base(drawing, forceCreate, forceRemove)
        {
        }

        protected override BaseOccurrence CreateSymbolOccurrence(BaseOccurrence controllingOcc)
        {
            // Non-label occurrences give null from the cast.
            OccCLabel cLabel = controllingOcc as OccCLabel;
            if (cLabel != null) {
                // The symbol is bound to _drawing and to the label that controls it.
                return new OccNLabelSymbol(_drawing, cLabel);
            }
            // Null makes the base return without adding or rendering anything.
            return null;
        }
    }
}
