// The property-grid description
// interface that the occurrence classes implement, with the bases their declarations list.
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Designer occurrences placed from a library part, like IUVPDOccWrapTape.
    /// </summary>
    public interface IUVPDOccBackShell : IUVPOccurrence, IUVPLibProperties
    {
    }
}
