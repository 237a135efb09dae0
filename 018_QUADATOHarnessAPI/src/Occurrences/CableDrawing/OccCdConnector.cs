/*
 * A cable drawing connector type that adds nothing to BaseCdConnectableObject; its constructor
 * only forwards the occurrence ID.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Connector.
    /// </summary>
    public class OccCdConnector : BaseCdConnectableObject
    {
        internal OccCdConnector(string id) : base(id)
        {
        }
    }
}
