/*
 * Contract for library parts that feed a connector table. They supply connector rows and light
 * report entries, turn either one into a string row for chosen columns, and name the supplier and
 * manufacturer.
 */
using System.Drawing;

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



namespace QUADATO.Harness.ProjectCore.Occurrences.Common2D
{
    public interface IConnectorTableSource : ILibraryPart
    {
        ConnectorRowList ConnectorTable { get; }
        ReportEntryLightList ConnectorReport { get; }
        string[] GetContentRow(ReportEntryLight entry, Graphics.Renderables.Nailboard.ConnectorTableCols cols);
        /// <summary>
        /// Overload of the same row formatting that takes a connector row instead of a report
        /// entry.
        /// </summary>
        string[] GetContentRow(ConnectorRow conRonw, Graphics.Renderables.Nailboard.ConnectorTableCols cols);

        string Supplier { get; }
        string Manufacturer { get; }
    }

}
