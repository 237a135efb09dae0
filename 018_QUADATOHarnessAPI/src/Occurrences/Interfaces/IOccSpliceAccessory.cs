/*
 * A splice accessory with the same size, length, coating and cavity members as the resistor
 * accessory, but with a read-only embedded length in place of the electrical values; only RefDes
 * can be set.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccSpliceAccessory : IAccessoryBase
    {
        ApiProperties.TextProperty RefDes { get; set; }
        ApiProperties.LengthProperty Size { get; }
        ApiProperties.LengthProperty FixedExtraLength { get; }
        ApiProperties.TextProperty PreferredCoating { get; }
        ApiProperties.LengthProperty StrippingLength { get; }
        ApiProperties.LengthProperty CavitySize { get; }
        ApiProperties.LengthProperty EmbeddedLength { get; }
    }
}
