// Reading a platform project from its XML export (021 PlatformProjectLoader for
// P8ExchangeFileType.ELE_HPDEX): the export is a PXF exchange file (PXFExportImport).
using System.Linq;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.PlatformCore.Pxf;

namespace QUADATO.Harness.PlatformCore.ImportParser
{
    public class P8ImportParser : IPlatformProject
    {
        public PlatformObjects LoadPlatformProjectData(string projectPath) => PXFExportImport.ReadProject(projectPath);

        /// <summary>
        /// The harnesses and layout spaces of the project, for the user to choose from.
        /// </summary>
        public ProjectImportFilter LoadImportFilter(string projectPath)
        {
            var project = LoadPlatformProjectData(projectPath);
            var filter = new ProjectImportFilter();
            filter.Harnesses.AddRange(project.Functions.Where(f => f.ImportType == ImportType.Harness).Select(f => f.FullName).Distinct());
            filter.LayoutSpaces.AddRange(project.Functions
                .Select(f => (f.Function3D?.GetReference() as HpDEnclosureItem)?.LayoutSpace?.GetReference()?.VisibleName)
                .Where(n => n != null).Distinct());
            return filter;
        }
    }
}
