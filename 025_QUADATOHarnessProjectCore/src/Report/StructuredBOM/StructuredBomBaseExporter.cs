/*
 * Abstract base that holds the data and settings shared by the CSV and XML exporters; subclasses
 * read the protected fields in SaveExport.
 */
namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM
{
    using Interfaces;

    public abstract class StructuredBomBaseExporter : IExporter
    {
        protected StructuredBomSettings _settings;
        protected StructuredBomData _data;

        public abstract void SaveExport(string path);

        public StructuredBomBaseExporter(StructuredBomData data, StructuredBomSettings settings)
        {
            _settings = settings;
            _data = data;
        }
    }
}
