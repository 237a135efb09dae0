// The property-grid description
// interface that the occurrence classes implement, with the bases their declarations list.
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Nailboard occurrences placed from a library part; the base of the nailboard part descriptions (IUVPNBConnectorBase, IUVPNBTie, IUVPNOccLoom, ...).
    /// </summary>
    public interface IUVPNBLibOccurrence : IUVPNBOccurrence, IUVPLibProperties
    {
    }
}
