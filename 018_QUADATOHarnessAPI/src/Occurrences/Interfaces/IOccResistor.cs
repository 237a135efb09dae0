/*
 * A graphical library special component that exposes its resistance and power dissipation as
 * read-only values.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccResistor : ILibrarySpecialComponent, IGraphicalOccurrence
    {
        ApiProperties.ResistanceProperty Resistance { get; }
        ApiProperties.PowerProperty PowerDissipation { get; }
    }
}
