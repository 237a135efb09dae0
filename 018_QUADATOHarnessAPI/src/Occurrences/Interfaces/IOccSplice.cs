/*
 * Exposes a read-only embedded length and splice type on a graphical library special component;
 * the splice type is the same ApiSpliceType enumeration that IOccRapidSplice uses.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    ///     An occurrence for splice components.
    /// </summary>
    public interface IOccSplice : ILibrarySpecialComponent, IGraphicalOccurrence
    {
        ApiProperties.LengthProperty EmbeddedLength { get; }
        Common.Enums.ApiSpliceType SpliceType { get; }
    }
}
