// Which lines of the import panel the import filter lets through (021
// PlatformProjectLoader.LoadDataForPanel): the user keeps some of the project's harnesses and layout
// spaces (ProjectImportFilter).
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;

namespace QUADATO.Harness.PlatformCore.DataModels
{
    public static class DataFilter
    {
        /// <summary>
        /// Sets the filter flag of every line (and the lines below it). A line passes when the filter
        /// keeps its harness and, for a line placed in a layout space, that layout space. Lines outside
        /// any harness pass when the filter takes them (IncludeDirectConnections for connections,
        /// IncludeObjectsNotInHarness for the others) or names no harness. An empty filter lets
        /// everything through.
        /// </summary>
        public static void SetupFilterFlag(IEnumerable<BaseLine> lines, ProjectImportFilter filter)
        {
            foreach (var line in lines.SelectMany(l => new[] { l }.Concat(l.GetChildrenLinesRecursive())))
                line.FilterFlag = filter == null || filter.IsEmpty || Passes(line, filter);
        }

        public static IEnumerable<BaseLine> FilterDataModelsByFilterFlag(IEnumerable<BaseLine> lines) => lines.Where(l => l.FilterFlag);

        private static bool Passes(BaseLine line, ProjectImportFilter filter)
        {
            var harness = line.GetHarnessLine();
            if (filter.Harnesses.Count > 0)
            {
                if (harness != null && !filter.Harnesses.Contains(harness.GetName()))
                    return false;
                if (harness == null && !(line is ConnectionLine ? filter.IncludeDirectConnections : filter.IncludeObjectsNotInHarness))
                    return false;
            }
            var item = (line as ObjectLine)?.GetDataObjectFunction()?.Function3D?.GetReference() as HpDEnclosureItem;
            string layoutSpace = item?.LayoutSpace?.GetReference()?.VisibleName;
            return layoutSpace == null || filter.LayoutSpaces.Count == 0 || filter.LayoutSpaces.Contains(layoutSpace);
        }
    }
}
