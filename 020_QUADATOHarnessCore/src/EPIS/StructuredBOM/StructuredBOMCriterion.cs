/*
 * Kinds of criterion a StructuredBOMGroup stores in its Criterion property, next to
 * CriterionValue.
 */
namespace QUADATO.Harness.Core.EPIS.StructuredBOM
{
    public enum StructuredBOMCriterion
    {
        CableUnits,
        WireHarnesses,
        All,
    }
}
