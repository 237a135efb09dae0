/*
 * Extends the cable unit relations of a 2D splice point to the occurrences slaved to it. After the
 * relation for the point itself, every slaved OccNCommonTable, OccNSymbol and OccCControlPoint in
 * the point's ParentOrganizer gets the same cable unit relation with the same cuindex.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    using CableDrawing = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using Nailboard = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

    internal class SplicePointAdapter : SpecialComponentAdapter
    {
        public override void CreateCableUnitRelations(BaseOccurrence occ2D, CableDrawing.OccCCableUnit cableUnit, FlexCableDrawing designer2D, int cuindex)
        {
            base.CreateCableUnitRelations(occ2D, cableUnit, designer2D, cuindex);

            CableDrawing.OccCSplicePoint occ = occ2D as CableDrawing.OccCSplicePoint;
            if (occ != null) 
            {
                foreach (var label in occ.ParentOrganizer.GetSlavedOccsIs<Nailboard.OccNCommonTable>(occ))
                {
                    // Calls the base method, not this override, so slaved occurrences get only the
                    // plain relation and no further walk of their own slaves.
                    base.CreateCableUnitRelations(label, cableUnit, designer2D, cuindex);
                }

                foreach (var symbol in occ.ParentOrganizer.GetSlavedOccsIs<Nailboard.OccNSymbol>(occ))
                {
                    base.CreateCableUnitRelations(symbol, cableUnit, designer2D, cuindex);
                }

                foreach (var controlPoint in occ.ParentOrganizer.GetSlavedOccsIs<CableDrawing.OccCControlPoint>(occ))
                {
                    base.CreateCableUnitRelations(controlPoint, cableUnit, designer2D, cuindex);
                }
            }
        }
    }
}
