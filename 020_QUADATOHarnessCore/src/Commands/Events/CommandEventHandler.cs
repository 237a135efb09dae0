/*
 * Handler signature used by ICommand's BeforeExecute, AfterExecute and PropagatedHistoryChange
 * events.
 */
namespace QUADATO.Harness.Core.Commands.Events
{
    public delegate void CommandEventHandler(object sender, CommandBaseEventArgs e);
}
