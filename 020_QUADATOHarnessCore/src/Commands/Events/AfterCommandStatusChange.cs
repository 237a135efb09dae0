/*
 * Handler signature for the moment after a command's status changes, carrying
 * CommandStatusChanges.
 */
namespace QUADATO.Harness.Core.Commands.Events
{
    public delegate void AfterCommandStatusChange(object sender, CommandStatusChanges e);
}
