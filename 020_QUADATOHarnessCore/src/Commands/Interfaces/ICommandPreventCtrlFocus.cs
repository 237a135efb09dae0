/*
 * Stand-alone interface, not derived from ICommand, with one read-only PreventCtrlFocusOnFinish
 * flag.
 */
namespace QUADATO.Harness.Core.Commands.Interfaces
{
    public interface ICommandPreventCtrlFocus
    {
        bool PreventCtrlFocusOnFinish { get; }
    }
}
