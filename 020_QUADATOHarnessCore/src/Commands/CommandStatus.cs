/*
 * Lists command states with explicit values 1 to 7; no member is 0, so default(CommandStatus)
 * matches none of them.
 */
namespace QUADATO.Harness.Core.Commands
{
    public enum CommandStatus
    {
        WORKING=0x0001, FINISHED_SUCCESSFUL=0x0002, STOPPING=0x0003, READY=0x0004, FINISHED_UNSUCCESSFUL=0x0005, SUSPENDED=0x0006,
        /// <summary>The command was undone.</summary>
        UNDONE=0x0007
    }
}
