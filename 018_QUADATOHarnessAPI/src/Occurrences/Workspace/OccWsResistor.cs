/*
 * Workspace resistor occurrence whose resistance and power dissipation are obtained on each read
 * from OccSpecialComponentExtension; the class itself keeps no state.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsResistor : BaseWsLibrarySpecialComponent, IOccResistor
    {
        internal OccWsResistor(string id) : base(id) { }

        public ResistanceProperty Resistance => OccSpecialComponentExtension.GetResistance(this);

        public PowerProperty PowerDissipation => OccSpecialComponentExtension.GetPowerDissipation(this);
    }
}
