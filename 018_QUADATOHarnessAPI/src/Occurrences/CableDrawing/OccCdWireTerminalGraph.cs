using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Schematic symbol with blue line ends.
    /// </summary>
    public class OccCdWireTerminalGraph : BaseCdConnectableObject
    {
        /// <summary>
        /// Adds no members. Only the occurrence ID is stored.
        /// </summary>
        internal OccCdWireTerminalGraph(string id) : base(id)
        {
        }
    }
}
