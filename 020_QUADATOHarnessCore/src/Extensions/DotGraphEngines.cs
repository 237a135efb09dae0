/*
 * Eight graph engine names, numbered zero to seven in declared order.
 */
namespace QUADATO.Harness.Core.Extensions
{
    public enum DotGraphEngines
    {
        Dot,
        Neato,
        Sfdp,
        Fdp,
        TwoPi,
        Circo,
        Dotty,
        Lefty
    }
}
