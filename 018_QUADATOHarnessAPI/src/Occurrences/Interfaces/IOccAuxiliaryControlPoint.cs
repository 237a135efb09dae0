/*
 * Declares an empty interface combining I3DOccurrence, IRotateable and ITranslatable, adding
 * nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccAuxiliaryControlPoint : I3DOccurrence, IRotateable, ITranslatable
    {
    }
}
