/*
 * Exporter options: property lists, whether to write original part names, CSV separator, and a
 * flag passed to property value lookup.
 */
namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM
{
    using Harness.Common.Interfaces;

    public class StructuredBomSettings
    {
        public IStructuredBOMProperties Properties { get; set; }

        public bool WriteSingleDTs { get; set; }

        public string Separator { get; set; }

        public bool AutomaticCableLengthMapping { get; set; }
    }
}
