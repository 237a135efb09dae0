using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Tools;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    /// <summary>
    /// This class is responsible for creating tie-symbols that are used in the 2D nailboard view.
    /// A tie-symbol is created for each tie point.
    /// </summary>
    internal class StyledCableTieSymbolCreator : StyledPointSymbolCreator<IOccNTiePoint, OccNTieSymbol>
    {
        /// <summary>
        /// Unlike the light and resistor creators, this one keeps the base lookup of the first 2D
        /// view.
        /// </summary>
        public StyledCableTieSymbolCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove) { }

        /// <summary>
        /// One tie symbol per tie point, bound to this nailboard drawing.
        /// </summary>
        protected override OccNTieSymbol CreateSymbolInstance(IOccNTiePoint nbOcc)
            => new OccNTieSymbol(_drawing, nbOcc);
    }
}
