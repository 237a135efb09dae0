/*
 * Workspace light occurrence exposing power consumption and rated current, each fetched anew on
 * every get through OccSpecialComponentExtension rather than held in a field.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsLight : BaseWsLibrarySpecialComponent, IOccLight
    {
        internal OccWsLight(string id) : base(id) { }

        public PowerProperty PowerConsumption => OccSpecialComponentExtension.GetPowerConsumption(this);

        public CurrentProperty RatedCurrent => OccSpecialComponentExtension.GetRatedCurrent(this);
    }
}
