/*
 * Two lowercase commands, add and remove; default(OCC_ATTACHED_CMD) is add.
 */
namespace QUADATO.Harness.Core
{
    public enum OCC_ATTACHED_CMD {add, remove}
}
