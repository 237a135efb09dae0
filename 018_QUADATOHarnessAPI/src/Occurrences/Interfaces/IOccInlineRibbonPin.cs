/*
 * Declares an empty interface that only extends IElectricalOptionsMember and adds nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccInlineRibbonPin : IElectricalOptionsMember
    {
    }
}
