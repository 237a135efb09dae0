// A reader of a platform project (021 PlatformProjectLoader picks one per exchange
// file kind).
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;

namespace QUADATO.Harness.PlatformCore.Interfaces
{
    public interface IPlatformProject
    {
        PlatformObjects LoadPlatformProjectData(string projectPath);

        ProjectImportFilter LoadImportFilter(string projectPath);
    }
}
