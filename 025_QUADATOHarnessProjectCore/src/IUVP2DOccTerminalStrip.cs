// The property-grid description
// interface that the occurrence classes implement, with the bases their declarations list.
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Terminal strips of the 2D documents (OccNTerminalStrip, OccCTerminalStrip).
    /// </summary>
    public interface IUVP2DOccTerminalStrip : IUVPOccurrence
    {
    }
}
