// What the wire adapters (wire,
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
