/*
 * A pin host that can add a new pin and return it.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IRPAddPin : IPinHost
    {
        IPinBase RapidPartAddPin();
    }
}
