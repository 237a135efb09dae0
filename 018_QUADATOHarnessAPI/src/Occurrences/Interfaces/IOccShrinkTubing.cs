/*
 * A surface protection with a read-only diameter and shrink diameter and a settable percentage
 * length correction.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccShrinkTubing : IOccSurfaceProtection
    {
        ApiProperties.LengthProperty Diameter { get; }
        ApiProperties.PercentProperty LengthCorrection { get; set; }
        ApiProperties.LengthProperty ShrinkDiameter { get; }
    }
}
