namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Class represents an QUADATO Cable-Drawing assembly occurrence (placed device).
    /// </summary>
    public class OccCdDevice : BaseCdAssembly
    {
        /// <summary>
        /// Constructor with assigned ID (GUID of the occurrence).
        /// </summary>
        /// <param name="id">ID of the object.</param>
        internal OccCdDevice(string id)
        : base(id)
        {
        }
    }
}
