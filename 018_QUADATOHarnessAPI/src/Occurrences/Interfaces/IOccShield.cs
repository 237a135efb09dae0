/*
 * A cable sublayer whose Imprint can be set, while its material code, cross section, color and
 * connected pins are read-only.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccShield : ICableSublayer
    {
        ApiProperties.TextProperty Imprint { get; set; }
        ApiProperties.TextProperty MaterialCode { get; }
        ApiProperties.AreaProperty CrossSection { get; }
        ApiProperties.ColorProperty Color { get; }
        ApiProperties.TextProperty ConnectedPins { get; }
    }
}
