/*
 * Three lowercase actions, move, delete and deleteUndo, with values 0, 1 and 2.
 */
namespace QUADATO.Harness.Core
{
    public enum LibCPAction { move, delete, deleteUndo }
}
