/*
 * Exposes a settable DecorationSet for objects that carry decorations.
 */
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDecorable
    {
        DecorationSet DecorationSet { get; set; }
    }
}
