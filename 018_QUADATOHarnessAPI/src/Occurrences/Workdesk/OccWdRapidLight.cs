/*
 * Exposes a light component's power consumption and rated current. Each getter and setter hands
 * `this` to OccSpecialComponentExtension, which does the reading and writing. The ID given to the
 * internal constructor is passed on to BaseWdRapidSpecialComponent.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workdesk {
/// <summary>
/// Description of special component type light
/// </summary>
public class OccWdRapidLight : BaseWdRapidSpecialComponent, QUADATO.Harness.API.Occurrences.Interfaces.IOccRapidLight {
    internal OccWdRapidLight(string id) : base(id) {
    }
    public QUADATO.Harness.API.ApiProperties.PowerProperty PowerConsumption {
        get {
            return Common.OccSpecialComponentExtension.GetPowerConsumption(this);
        }
        set {
            Common.OccSpecialComponentExtension.SetPowerConsumption(this, value);
        }
    }
    public QUADATO.Harness.API.ApiProperties.CurrentProperty RatedCurrent {
        get {
            return Common.OccSpecialComponentExtension.GetRatedCurrent(this);
        }
        set {
            Common.OccSpecialComponentExtension.SetRatedCurrent(this, value);
        }
    }
}
}
