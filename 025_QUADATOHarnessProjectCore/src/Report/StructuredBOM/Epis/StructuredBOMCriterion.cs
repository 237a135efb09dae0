/*
 * Selects which items a structured BOM covers: cable units, wire harnesses or all.
 */
namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis
{
    public enum StructuredBOMCriterion
    {
        CableUnits,
        WireHarnesses,
        All
    }
}
