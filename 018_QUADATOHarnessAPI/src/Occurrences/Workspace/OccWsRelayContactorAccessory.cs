/*
 * Accessory type for relay contactors; all behaviour comes from OccWsConnectorAccessory.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsRelayContactorAccessory : OccWsConnectorAccessory
    {
        internal OccWsRelayContactorAccessory(string id) : base(id)
        {
        }
    }
}
