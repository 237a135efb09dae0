/*
 * A wire host that can add a wire and return it as IWireCommon.
 */
using QUADATO.Harness.API;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IRPAddWire : IWireHost
    {
        IWireCommon RapidPartAddWire();
    }
}
