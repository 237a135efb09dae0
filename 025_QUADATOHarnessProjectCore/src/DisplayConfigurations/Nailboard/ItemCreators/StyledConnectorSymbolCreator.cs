/*
 * Creates, places and vetoes connector symbols on a nailboard drawing for a fan point and its
 * connector, filling in the hooks of StyledConnectorBaseCreator. A symbol is built only when the
 * connector's library entity has a nailboard 2D view and the connector is an
 * IConnectableOccurrence2D; otherwise null is returned. Whether the user deleted the symbol is
 * read from the missing-symbols tables.
 */
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    internal class StyledConnectorSymbolCreator : StyledConnectorBaseCreator<OccNConnectorSymbol>
    {
        public StyledConnectorSymbolCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove, IFanPointMissingConnSymbolsTables missingSymbolsTables)
            : base(nailboard, forceCreate, forceRemove, missingSymbolsTables)
        { }

        protected override void ArrangeDependant(BaseOccurrence controllingOcc, BaseGraphOcc dependant)
        {
            FanPointArranger.ArrangeConnectorSymbol(dependant as OccNConnectorSymbol, controllingOcc as IFanPointBase);
        }

        #region Overrides

        protected override OccNConnectorSymbol CreateDependantOccurrence(IFanPointBase fanPoint, OccBaseNailWork connector)
        {
            // The view is looked up first, so nothing is built or added to the drawing when the
            // library has no nailboard view.
            View view = GetFirst2DView(connector);
            if (view == null) { return null; }

            OccNConnectorSymbol occ = null;
            if (connector is IConnectableOccurrence2D connectableOcc)
            {
                occ = new OccNConnectorSymbol(_drawing, connectableOcc);
            }

            if (occ == null) { return null; }

            _drawing.AddOccurrence(occ);
            // The symbol records the ID of the view it was drawn from.
            occ.LibPrevId = view.ID;
            occ.Create2DRenderable(RenderableRoot, ZOrderManager);
            return occ;
        }

        protected override bool HasBeenRemovedByUser(IFanPointBase fanPoint, OccBaseNailWork connector)
        {
            // A missing entry must match on both IDW and Name, combined as flags.
            return _missingSymbolsTables.IsConnectorSymbolMissing(fanPoint, connector, MatchingProperties.IDW | MatchingProperties.Name);
        }

        /// <summary>
        /// Uses the nailboard view lookup instead of the first 2D view of the library entity.
        /// </summary>
        protected override View GetFirst2DView(IOccurrence cPoint) => GetNailboard2DView(cPoint);

        #endregion
    }
}
