/*
 * Declares a resistor accessory on IAccessoryBase. Only RefDes can be set; the size, lengths,
 * coating, cavity size, resistance and power dissipation are all read-only.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccResistorAccessory : IAccessoryBase
    {
        ApiProperties.TextProperty RefDes { get; set; }
        ApiProperties.LengthProperty Size { get; }
        ApiProperties.LengthProperty FixedExtraLength { get; }
        ApiProperties.TextProperty PreferredCoating { get; }
        ApiProperties.LengthProperty StrippingLength { get; }
        ApiProperties.LengthProperty CavitySize { get; }
        ApiProperties.ResistanceProperty Resistance { get; }
        ApiProperties.PowerProperty PowerDissipation { get; } 
    }
}
