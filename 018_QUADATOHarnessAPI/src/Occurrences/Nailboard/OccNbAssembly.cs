namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// API object for OccNbAssembly
    /// </summary>
    public class OccNbAssembly : BaseNbAssembly
    {
        /// <summary>
        /// Created only inside the API with the occurrence ID.
        /// </summary>
        internal OccNbAssembly(string id) : base(id) { }
    }
}
