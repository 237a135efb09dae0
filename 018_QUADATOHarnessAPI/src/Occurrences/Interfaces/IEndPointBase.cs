/*
 * Declares an empty interface combining IOccurrence, I3DOccurrence and IControlPoint, adding
 * nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IEndPointBase : IOccurrence, I3DOccurrence, IControlPoint
    {
    }
}
