/*
 * Extension helpers that find a drawing occurrence's cable unit, sub-cable-unit index and
 * connected-component index. Single lookups forward to CableDrawingUtilities or the layout graph.
 * The sequence versions return the first non-negative index found, and null means none was found.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    public static class DrawingOccurrenceExtension
    {
        /// <summary>
        /// An occurrence that is not a BaseOccurrence is passed on as null.
        /// </summary>
        public static OccCCableUnit GetCableUnit(this IDrawingOccurrence occ)
        {
            return CableDrawingUtilities.GetCableUnit(occ as BaseOccurrence);
        }

        public static int GetSubCableUnitIndex(this IDrawingOccurrence occ)
        {
            return CableDrawingUtilities.GetSubCableUnitIndex(occ as BaseOccurrence);
        }

        public static int? GetSubCableUnitIndexFirstOrDefault(this IEnumerable<IDrawingOccurrence> seq)
        {
            // A null sequence counts as empty and null items are skipped. Indices -1, 2, 0 yield
            // 2, and all-negative input yields null.
            return seq.EmptyIfNull().WhereNotNull().Select(dOcc => (int?)GetSubCableUnitIndex(dOcc)).FirstOrDefault(idx => idx >= 0);
        }

        public static int? GetConnectedComponentIndex(this IDrawingOccurrence occ, CuLayoutGraph layoutGraph)
        {
            // A null graph yields null. A null occurrence passes a null ID to the graph.
            int? idx = layoutGraph?.GetConnectedComponentIndex(occ?.ID);
            // A null index compares false, so missing and negative indices both become null.
            return idx >= 0 ? idx : null;
        }

        public static int? GetConnectedComponentIndex(this IEnumerable<IDrawingOccurrence> seq, CuLayoutGraph layoutGraph)
        {
            return seq.EmptyIfNull().WhereNotNull().Select(dOcc => layoutGraph?.GetConnectedComponentIndex(dOcc.ID)).FirstOrDefault(idx => idx >= 0);
        }
    }
}
