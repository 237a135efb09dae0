/*
 * Declares an empty interface combining I3DOccurrence, IRotateable and ITranslatable, adding
 * nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccLayoutSpace : I3DOccurrence, IRotateable, ITranslatable
    {
    }
}
