/*
 * Handler signature for a finished command, carrying its CommandFinishedEventArgs.
 */
namespace QUADATO.Harness.Core.Commands.Events
{
    public delegate void CommandFinishedEventHandler(object sender, CommandFinishedEventArgs e);
}
