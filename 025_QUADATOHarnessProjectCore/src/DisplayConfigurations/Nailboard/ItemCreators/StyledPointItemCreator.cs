/*
 * Base for creators whose controlling occurrence is a point of type T; it links each created
 * dependant back to its point with a derivation-line relation.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    internal abstract class StyledPointItemCreator<T, TSYMBOL> : StyledSingleItemCreator<T, TSYMBOL>
        where T : class, IDerivedDrawingOccurrence
        where TSYMBOL : OccBaseNailboard, IDerivedDrawingOccurrence
    {
        protected StyledPointItemCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        #region Overrides

        protected override void CreateRelations(BaseOccurrence controllingOcc, BaseOccurrence dependant)
        {
            var cPoint = controllingOcc as T;
            var symbol = dependant as BaseGraphOcc;
            // Pairs whose controller is not a T or whose dependant is not a BaseGraphOcc are
            // skipped and get no relation.
            if (cPoint == null || symbol == null) { return; }

            CreateRelations(cPoint, symbol);
        }

        #endregion

        /// <summary>
        /// The relation uses the DerivationLine type together with the drawing's actions registered
        /// for that type.
        /// </summary>
        private void CreateRelations(T cPoint, BaseGraphOcc symbol)
        {
            // cPoint - Symbol
            _drawing.AddOccOccRelation(cPoint as BaseOccurrence, symbol, RelationType.DerivationLine, 0, _drawing.GetRelActs(RelationType.DerivationLine));
        }
    }
}
