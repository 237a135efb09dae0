// The property-grid description
// interface that the occurrence classes implement, with the bases their declarations list.
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Nailboard surface protections, like the other IUVPNOcc* descriptions.
    /// </summary>
    public interface IUVPNOccSurfaceProtection : IUVPNBLibOccurrence
    {
    }
}
