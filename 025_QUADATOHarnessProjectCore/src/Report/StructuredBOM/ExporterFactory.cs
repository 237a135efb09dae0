/*
 * Picks the structured BOM exporter from a format key: "csv" gets a CSV exporter using UTF-8
 * without a byte order mark that throws on invalid bytes, "csvansi" uses the system default
 * encoding, and every other key, null included, gets XML.
 */
using System.Text;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Interfaces;

namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM
{
    public static class ExporterFactory
    {
        public static IExporter CreateExporter(string type, StructuredBomData data, StructuredBomSettings settings)
        {
            switch (type)
            {
                case "csv":
                    return new StructuredBOMCsvExporter(data, settings, new UTF8Encoding(false, true));
                case "csvansi":
                    return new StructuredBOMCsvExporter(data, settings, Encoding.Default);
                case "xml":
                default:
                    return new StructuredBOMXmlExporter(data, settings);
            }
        }
    }
}
