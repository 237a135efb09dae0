/*
 * A coatable node end that gives access to its shield through GetShield().
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccShieldEnd : IOccNodeEnd, ICoatable
    {
        IOccShield GetShield();
    }
}
