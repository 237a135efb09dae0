// The property-grid description
// interface that the occurrence classes implement, with the bases their declarations list.
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Points of a drawing (OccNBasePoint, OccCPoint).
    /// </summary>
    public interface IUVPDrawingPoint : IUVPNBOccurrence
    {
    }
}
