/*
 * Kinds of wire end treatment; NotDefined is the zero default.
 */
namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel
{
    public enum EndTreatment
    {
        NotDefined,
        Cut,
        Strip,
        Crimp,
        Custom
    }
}
