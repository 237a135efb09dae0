/*
 * An accessory with a read-only color and a settable length.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccSurfaceProtectionAccessory : IAccessoryBase
    {
        ApiProperties.ColorProperty Color { get; }
        ApiProperties.LengthProperty Length { get; set; }
    }
}
