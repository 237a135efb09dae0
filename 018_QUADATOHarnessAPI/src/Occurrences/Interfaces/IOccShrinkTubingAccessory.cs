/*
 * A shrink tubing accessory. The color and both diameters are read-only, while the length, length
 * correction, overlapping-component flag and inner and outer overlaps can be set.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccShrinkTubingAccessory : IAccessoryBase
    {
        ApiProperties.ColorProperty Color { get; }
        ApiProperties.LengthProperty Length { get; set; }
        ApiProperties.LengthProperty Diameter { get; }
        ApiProperties.LengthProperty ShrinkDiameter { get; }
        ApiProperties.PercentProperty LengthCorrection { get; set; }
        ApiProperties.BooleanProperty OverlappingComponent { get; set; }
        ApiProperties.LengthProperty OuterOverlap { get; set; }
        ApiProperties.LengthProperty InnerOverlap { get; set; }
    }
}
