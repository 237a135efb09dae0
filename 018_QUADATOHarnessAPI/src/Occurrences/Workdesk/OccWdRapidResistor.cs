/*
 * Exposes a resistor component's resistance and power dissipation. Each getter and setter passes
 * `this` to OccSpecialComponentExtension, which reads or writes the value. The internal
 * constructor only hands its ID to BaseWdRapidSpecialComponent.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workdesk {
/// <summary>
/// Special component that is a resistor
/// </summary>
public class OccWdRapidResistor : BaseWdRapidSpecialComponent, QUADATO.Harness.API.Occurrences.Interfaces.IOccRapidResistor {
    internal OccWdRapidResistor(string id) : base(id) {
    }
    public QUADATO.Harness.API.ApiProperties.ResistanceProperty Resistance {
        get {
            return Common.OccSpecialComponentExtension.GetResistance(this);
        }
        set {
            Common.OccSpecialComponentExtension.SetResistance(this, value);
        }
    }
    public QUADATO.Harness.API.ApiProperties.PowerProperty PowerDissipation {
        get {
            return Common.OccSpecialComponentExtension.GetPowerDissipation(this);
        }
        set {
            Common.OccSpecialComponentExtension.SetPowerDissipation(this, value);
        }
    }
}
}
