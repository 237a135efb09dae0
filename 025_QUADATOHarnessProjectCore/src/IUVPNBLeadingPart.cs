// The property-grid description
// interface that the occurrence classes implement, with the bases their declarations list.
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Nailboard leading parts (OccNLeadingPart, OccNLeadingClip, OccNLeadingGrommet); the base of IUVPNBCDLoop.
    /// </summary>
    public interface IUVPNBLeadingPart : IUVPNBLibOccurrence
    {
    }
}
