/*
 * Creates and places connector tables on a nailboard for fan points, with the same hooks as the
 * symbol creator but with the connector as the table's data source. Inline points whose IsInline
 * flag is set get no table. A table is added to the drawing only when the connector is both an
 * IConnectableOccurrence2D and an IConnectorTableSource. The assert reports when the second is
 * missing, and the method then returns null.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    internal class StyledConnectorTableCreator : StyledConnectorBaseCreator<OccNConnectorTable>
    {
        public StyledConnectorTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove, IFanPointMissingConnSymbolsTables missingSymbolsTables)
            : base(nailboard, forceCreate, forceRemove, missingSymbolsTables)
        { }

        #region Overrides

        protected override IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs)
        {
            // Keeps every base candidate except OccNInlinePoint instances with IsInline true; a
            // non-inline OccNInlinePoint still passes.
            return base.GetControllingOccs(occs).Where(fan => !(fan is OccNInlinePoint) || !((OccNInlinePoint)fan).IsInline);
        }

        protected override void ArrangeDependant(BaseOccurrence controllingOcc, BaseGraphOcc dependant)
        {
            FanPointArranger.ArrangeConnectorTable(dependant as OccNConnectorTable, controllingOcc as IFanPointBase);
        }

        protected override OccNConnectorTable CreateDependantOccurrence(IFanPointBase fanPoint, OccBaseNailWork connector)
        {
            OccNConnectorTable occ = null;
            RedPillMod.Assert(connector is IConnectorTableSource, "alex.morgan", $"Occurrence {connector.Name} DOES NOT implement interface {nameof(IConnectorTableSource)}.");

            if (connector is IConnectableOccurrence2D connectableOcc)
            {
                // The drawing is passed as FlexNailboard; for any other drawing type this cast
                // yields null.
                occ = new OccNConnectorTable(_drawing as FlexNailboard, connectableOcc);
            }

            if ((occ == null) || !(connector is IConnectorTableSource)) { return null; }

            // The table joins the drawing before its quadrant is set and before its renderable is
            // built from the connector's table data.
            _drawing.AddOccurrence(occ);
            occ.InitQuadrant(1);
            occ.Create2DRenderable(RenderableRoot, ZOrderManager, connector as IConnectorTableSource);
            return occ;
        }

        protected override bool HasBeenRemovedByUser(IFanPointBase fanPoint, OccBaseNailWork connector)
        {
            // Uses the tables record of the missing entries, not the symbols record, with the same
            // IDW and Name match.
            return _missingSymbolsTables.IsConnectorTableMissing(fanPoint, connector, MatchingProperties.IDW | MatchingProperties.Name);
        }

        #endregion
    }
}
