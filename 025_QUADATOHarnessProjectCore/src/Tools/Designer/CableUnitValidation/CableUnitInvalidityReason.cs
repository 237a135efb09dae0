/*
 * Reasons a cable unit fails validation, with Valid as zero for success.
 */
namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation
{
    public enum CableUnitInvalidityReason
    {
        Valid = 0,
        ValidationGraphMissing = 1,
        SomeOccsMissing = 2,
        NoWiresOrCables = 3,
        MainEdgeCycle = 4,
    }
}
