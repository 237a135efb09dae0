// The property-grid description
// interface that the occurrence classes implement, with the bases their declarations list.
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Designer occurrences.
    /// </summary>
    public interface IUVPDOccDevice : IUVPOccurrence
    {
    }
}
