/*
 * Two modes for exploding 2D symbols: act on the items already selected, or select first and then
 * explode.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    public enum Cmd2DExplodeSymbolOperationMode
    {
        ExplodeSelectedItems = 0,
        SelectAndExplode = 1
    }
}
