/*
 * A composed unit that adds and removes IOccTerminal members; RemoveTerminal returns its outcome
 * as a bool.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccTerminalStrip : IOccComposedUnit, ICableUnitAddable, IWireHarnessAddable
    {
        void AddTerminal(IOccTerminal terminal);
        bool RemoveTerminal(IOccTerminal terminal);
    }
}
