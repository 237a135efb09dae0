using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// The undoable global command under which a symbol places its pins' wire symbols; it names the
    /// transaction OccNEntitySymbol opens when none is open.
    /// </summary>
    public class SetPinLocationCommand : UndoableGlobalCommandBase
    {
        public SetPinLocationCommand(params HPath[] signatures) : base(signatures)
        {
        }
    }
}
