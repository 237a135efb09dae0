/*
 * Handler signature for the moment before a command's status changes, carrying
 * CommandStatusChanges.
 */
namespace QUADATO.Harness.Core.Commands.Events
{
    public delegate void BeforeCommandStatusChange(object sender, CommandStatusChanges e);
}
