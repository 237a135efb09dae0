using QUADATO.Harness.API.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Defines the occurrence on the cable drawing which represents a QUADATO.Harness.API.EntityClasses.CableDrawing.CdSignalDevice class instance.
    /// </summary>
    public class OccCdSignalDevice : BaseCdConnectableObject
    {
        /// <summary>
        /// Internal so that only the API creates wrappers; all behaviour comes from
        /// BaseCdConnectableObject.
        /// </summary>
        internal OccCdSignalDevice(string id) : base(id) { }
        
    }
}
