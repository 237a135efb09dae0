/*
 * Handler signature for a starting command, carrying its CommandStartEventArgs.
 */
namespace QUADATO.Harness.Core.Commands.Events
{
    public delegate void CommandStartEventHandler(object sender, CommandStartEventArgs e);
}
