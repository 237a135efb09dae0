using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents an occurrence of a resistor in the workdesk.
    /// </summary>
    public class OccWdResistor : BaseWdLibrarySpecialComponent, IOccResistor
    {
        /// <summary>
        /// The id is the only state kept here; every read looks up the live occurrence again, so a
        /// wrapper can outlive the item it names.
        /// </summary>
        internal OccWdResistor(string id) :
            base(id)
        { }

        /// <summary>
        /// Gets the Resistance of a resistor.
        /// </summary>
        public ResistanceProperty Resistance
        {
            get
            {
                // Resistance and power are read through base helpers, so these values and their
                // errors come from the same lookup the other library components use.
                return this.GetResistance();
            }
        }

        /// <summary>
        /// Gets the Power dissipation of a resistor
        /// </summary>
        public PowerProperty PowerDissipation
        {
            get
            {
                return this.GetPowerDissipation();
            }
        }
    }
}
