// The property-grid description
// interface that the occurrence classes implement, with the bases their declarations list.
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Designer sub-parts, a designer part.
    /// </summary>
    public interface IUVPDOccSubPart : IUVPDOccPart
    {
    }
}
