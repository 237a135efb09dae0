/*
 * Wraps a workspace capacitor occurrence by ID; MaxVoltage and Capacity are fetched anew on every
 * read through GetMaxVoltage and GetCapacity.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using ApiProperties;
    using Common;
    using Interfaces;

    public class OccWsCapacitor : BaseWsLibrarySpecialComponent, IOccCapacitor
    {
        internal OccWsCapacitor(string id) : base(id)
        {
        }

        public VoltageProperty MaxVoltage => this.GetMaxVoltage();

        public CapacitanceProperty Capacity => this.GetCapacity();
    }
}
