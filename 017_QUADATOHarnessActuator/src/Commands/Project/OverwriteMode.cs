/*
 * Three overwrite choices for project commands, numbered 0 to 2.
 */
namespace QUADATO.Harness.Actuator.Commands.Project
{
    public enum OverwriteMode
    {
        OverwriteAll = 0,
        DoOverwriteReadOnly = 1,
        AskOverwrite = 2
    }
}
