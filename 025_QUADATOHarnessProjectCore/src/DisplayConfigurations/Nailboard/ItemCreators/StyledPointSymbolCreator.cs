/*
 * Builds a symbol for a point occurrence from the first 2D view of its library entity, scales it
 * to the harness, and places it next to the point with PointSymbolArranger. Subclasses supply the
 * symbol instance and, if needed, a different view lookup.
 */
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    /// <summary>
    /// Symbol creator, the symbol occ is derived directly from the occurrence.
    /// </summary>
    internal abstract class StyledPointSymbolCreator<T, TSYMBOL> : StyledPointItemCreator<T, TSYMBOL>
        where T : class, IDerivedDrawingOccurrence
        where TSYMBOL : OccBaseNailboard, IDerivedDrawingOccurrence
    {
        #region Abstract - Override in derived

        protected abstract TSYMBOL CreateSymbolInstance(T nbOcc);
        #endregion

        protected StyledPointSymbolCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        #region Overrides

        protected override BaseOccurrence CreateDependantOccurrence(BaseOccurrence controllingOcc)
        {
            var cPoint = controllingOcc as T;
            if (cPoint == null) { return null; }

            // Without a view no symbol is made, so a point that has no 2D graphics gets nothing
            // added to the drawing.
            View symbolView = GetFirst2DView(cPoint);
            if (symbolView == null) { return null; }

            TSYMBOL symbol = CreateSymbolInstance(cPoint);
            // The symbol is added to the drawing before its graphics are loaded from the view,
            // attached to the scene root and finalized, in that order.
            _drawing.AddOccurrence(symbol);

            symbol.LoadGraphics(symbolView.ID);
            symbol.AttachGraphics(RenderableRoot);
            symbol.FinalizeLoadGraphic();

            OccNHarness harness = (controllingOcc as OccBaseNailWork).GetHarness();
            // Scale_VH is set only when a harness is found.
            if(harness != null)
            {
                symbol.Scale_VH = new ValueHolder(harness.HarnessScale.GetScaleRate());
            }

            return symbol;
        }

        protected override void ArrangeDependant(BaseOccurrence controllingOcc, BaseGraphOcc dependant)
        {
            PointSymbolArranger.ArrangeSymbol(dependant, controllingOcc as BaseGraphOcc);
        }

        #endregion
    }
}
