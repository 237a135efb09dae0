/*
 * Counterpart of the connector table contract for special components. Library parts supply splice
 * rows and splice report entries, format either as a string array per table columns, and name the
 * supplier and manufacturer.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Graphics.Renderables.Lib2D;


namespace QUADATO.Harness.ProjectCore.Occurrences.Common2D
{
    public interface ISpecialComponentTableSource : ILibraryPart
    {
        SpliceRowList SpliceTable { get; }
        ReportEntryLightList SpliceReport { get; }
        string[] GetContentRow(ReportEntryLight entry, TableColumns cols);
        /// <summary>
        /// Same formatting, but it takes a splice row instead of a report entry.
        /// </summary>
        string[] GetContentRow(SpliceRow spliceRow, TableColumns cols);

        string Supplier { get; }
        string Manufacturer { get; }
    }


}
