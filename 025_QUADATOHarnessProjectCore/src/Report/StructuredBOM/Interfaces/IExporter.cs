/*
 * Contract for anything that writes its export to a given path.
 */
namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM.Interfaces
{
    public interface IExporter
    {
        void SaveExport(string path);
    }
}
