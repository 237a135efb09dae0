/*
 * An occurrence that carries a settable electrical class string.
 */
namespace QUADATO.Harness.ProjectCore
{
    public interface IElectricalClassMember: IOccurrence
    {
        string ElClass { get; set; }
    }
}
