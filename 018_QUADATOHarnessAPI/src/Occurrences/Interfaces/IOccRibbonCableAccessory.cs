/*
 * A ribbon cable accessory where only Length can be set. NumberOfWires uses a decimal wrapper, and
 * Size is text rather than a length.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRibbonCableAccessory : IAccessoryBase
    {
        ApiProperties.LengthProperty ManufacturedLength { get; }
        ApiProperties.LengthProperty Length { get; set; }
        ApiProperties.DecimalProperty NumberOfWires { get; }
        ApiProperties.TextProperty Size { get; } 
    }
}
