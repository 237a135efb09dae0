/*
 * Maps 3D special components onto 2D ones. It relates the 2D component to the 2D counterparts of
 * its 3D pins, and gives a splice point's pins cable-unit relations as well as the point itself.
 * On copy, it runs a special-components report restricted to this one occurrence, stores the
 * result on the 2D component and copies its properties. Symbol and table names are captured before
 * the base copy, so symbols and tables still carrying the old name can follow a new SymbolName or
 * TableName.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    public class SpecialComponentAdapter : BasePointWithSymbolAdapter
    {
        public override void CreateRelationsships(BaseOccurrence occ2D,OccCCableUnit cableUnit,FlexDesigner designer3D,FlexCableDrawing designer2D,OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D,occTracker);

            OccCSpecialComponentBase selected2DSpecialComp = occ2D as OccCSpecialComponentBase;
            if (selected2DSpecialComp != null)
            {
                OccSpecialComponentBase selected3DSpecialComp = designer3D.GetOccurrenceByID(selected2DSpecialComp.IDW) as OccSpecialComponentBase;
                if (selected3DSpecialComp != null)
                {
                    // Each 3D pin is matched to its 2D pin through IDW; pins without one are
                    // skipped, and each match gets a PinToObject relation with order 0.
                    foreach(IOccPin pin in selected3DSpecialComp.Pins)
                    {
                        OccCPin cPin = designer2D.GetOccurrenceByIDW(pin.ID) as OccCPin;
                        if (cPin != null)
                        {
                            designer2D.AddOccOccRelation(selected2DSpecialComp, cPin, RelationType.PinToObject, 0, GetRelationActions(RelationType.PinToObject));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handle cable unit relationship for splice point
        /// NOTE: pin to kit relations are resoled in base method.
        /// </summary>
        public override void CreateCableUnitRelations(
            BaseOccurrence occ2D,
            OccCCableUnit cableUnit,
            FlexCableDrawing designer2D,
            int cuindex)
        {
            base.CreateCableUnitRelations(occ2D, cableUnit, designer2D, cuindex);
            var cSpliceP = occ2D as OccCSplicePoint;

            if (cSpliceP != null)
            {
                // Each pin goes through the base method, not this override, so the splice handling
                // is not re-entered for pins.
                foreach (var pin in cSpliceP.GetPins(true))
                {
                    base.CreateCableUnitRelations(pin, cableUnit, designer2D, cuindex);
                }
            }

        }

        public override void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D, OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            var cSpecialComponent = occ2D as OccCSpecialComponentBase;
            var specialComponent = occ3D as OccSpecialComponentBase;
            // Captured before the base copy so the names can be compared with the values set
            // afterwards.
            var originalSymbolName = cSpecialComponent?.SymbolName;
            var originalTableName = cSpecialComponent?.TableName;
            base.CopyProperties(occ3D, occ2D, cableUnit3D, designer3D, elConfigId);
            if (specialComponent != null && cSpecialComponent != null)
            {
                // Call report
                var report = new FlexReport();
                var reporter = new SpecialComponentsReporter();
                // The report ignores user-defined properties, shows no progress and has one
                // source: the 3D cable unit and designer under the given electrical configuration
                // id.
                reporter.IgnoreUserDefinedProperties = true;
                reporter.ShowProgress = false;
                reporter.ReportSources = new List<ReportSource>();
                reporter.ReportSources.Add(new ReportSource(
                    cableUnit3D.ID,
                    cableUnit3D.Name,
                    DerivationSourceDataType.HarnessOrCableUnit,
                    designer3D.ID,
                    designer3D.Name,
                    DerivationSourceDataType.Designer,
                    elConfigId));
                // Filtering on this occurrence's ID narrows the report to the one component being
                // copied.
                reporter.RepFilter.FilteredIDs.Add(occ3D.ID);

                List<Report.BaseReportEntry> reportEnts = reporter.CreateReport(report);

                // The report entries are stored before the 2D component copies its own properties
                // from the 3D one.
                cSpecialComponent.StoreSpliceReport(reportEnts);

                cSpecialComponent.CopyProperties(specialComponent);
            }

            // Runs for any 2D special component, even when occ3D is not a special component.
            if (cSpecialComponent != null)
            {
                // update symbol names if changed
                foreach (var s in cSpecialComponent.Symbols)
                {
                    // Only items that still carry the old name are renamed. When the name did not
                    // change, the assignment just writes the same value back.
                    if (s.Name == originalSymbolName)
                        s.Name = cSpecialComponent.SymbolName;
                }
                var cPathEndSymbol = cSpecialComponent.ControlPathEndSymbol;
                if (cPathEndSymbol != null && cPathEndSymbol.Name == originalSymbolName)
                    cPathEndSymbol.Name = cSpecialComponent.SymbolName;
                foreach (var t in cSpecialComponent.Tables)
                {
                    if (t.Name == originalTableName)
                        t.Name = cSpecialComponent.TableName;
                }
            }
        }
    }
}
