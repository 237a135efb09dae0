/*
 * Derivation source holding an id, a name and its document's id and name, constructible only
 * within this assembly.
 */
namespace QUADATO.Harness.API.Projects.Documents
{
    public class CableUnitInfo : DerivationSource
    {
        #region Constructors
        internal CableUnitInfo(string id, string name, string documentId, string documentName) : base(id, name, documentId, documentName) { }
        #endregion
    }
}
