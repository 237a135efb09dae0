// The property-grid description
// interface that the occurrence classes implement, with the bases their declarations list.
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Cable units of a cable drawing (OccCCableUnit).
    /// </summary>
    public interface IUVPCDOccCableUnit : IUVPOccurrence
    {
    }
}
