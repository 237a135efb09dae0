/*
 * The base for surface protection occurrences such as IOccShrinkTubing, with a read-only material,
 * length and color.
 */
using QUADATO.Harness.API.DataStructures.Appearance;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccSurfaceProtection : ILibraryOccurrence, IOccSubPart, IWireHarnessAddable
    {
        MaterialInfo Material { get; }
        ApiProperties.LengthProperty Length { get; }
        ApiProperties.ColorProperty Color { get; }
    }
}
