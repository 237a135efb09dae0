/*
 * Declares an empty interface combining ILabelBase and ICableUnitAddable, adding nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccLabel : ILabelBase, ICableUnitAddable
    {
    }
}
