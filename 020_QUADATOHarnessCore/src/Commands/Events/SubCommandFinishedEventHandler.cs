/*
 * Handler signature for a finished sub-command, carrying SubCommandFinishEventArgs.
 */
namespace QUADATO.Harness.Core.Commands.Events
{
    public delegate void SubCommandFinishedEventHandler(object sender, SubCommandFinishEventArgs e);
}
