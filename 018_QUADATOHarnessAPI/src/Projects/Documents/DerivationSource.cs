namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Describes document and document part derivation information.
    /// </summary>
    public class DerivationSource : ObjectInfo
    {
        #region Constructors
        /// <summary>
        /// Callers cannot create these; every source records the document it comes from.
        /// </summary>
        internal DerivationSource(string id, string name, string documentId, string documentName) : base(id, name, documentId, documentName) { }
        #endregion
    }
}
