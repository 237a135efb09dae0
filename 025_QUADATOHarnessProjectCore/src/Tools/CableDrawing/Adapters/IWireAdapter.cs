// Added for the build (no file of the first commit holds it): what the wire adapters (wire,
// shield) share, so the connection-pin helpers of AdditionalAdapters work with either.
namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    /// <summary>
    /// An adapter that derives wires (wire, shield wire).
    /// </summary>
    public interface IWireAdapter
    {
    }
}
