/*
 * Declares the full wire contract. It merges the wire, electrical option, bending-radius path
 * control, 3D export, cable-unit, sub-part and harness interfaces, then adds physical, electrical,
 * routing and procurement properties. Every member declared here can be set except RawLength.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidWire : IWire, IRapidWire, IWireElectricalOptions, IControlPathWithBendingRadiusFactor, IExportable3D, ICableUnitAddable, IOccSubPart, IWireHarnessAddable // bases as the OccurrenceInterfaces copy gives them
    {

        ApiProperties.DecimalProperty MinBendingRadiusFactor { get; set; }
        ApiProperties.TextProperty SeparationCode { get; set; }
        ApiProperties.TextProperty ElClass { get; set; }
        ApiProperties.TextProperty MaterialCode { get; set; }
        ApiProperties.VoltageProperty MaxVoltage { get; set; }
        ApiProperties.CurrentProperty MaxCurrent { get; set; }
        ApiProperties.ResistivityProperty Resistivity { get; set; }
        ApiProperties.TextProperty Strands { get; set; }
        /// <summary>
        /// This is the only read-only member in the interface, so callers cannot assign the raw
        /// length through this contract.
        /// </summary>
        ApiProperties.LengthProperty RawLength { get; }
        Common.Enums.ApiPathInterpolationAlgorithm Interpolation { get; set; }
        /// <summary>
        /// This is a length, separate from the decimal MinBendingRadiusFactor declared above; this
        /// interface does not tie the two together.
        /// </summary>
        ApiProperties.LengthProperty BendingRadius { get; set; }
        ApiProperties.TemperatureProperty Temperature { get; set; }
        ApiProperties.TimeProperty LeadTime { get; set; }
        ApiProperties.TextProperty ProductColor { get; set; }
        ApiProperties.DecimalProperty QuantityPerPack { get; set; }
        ApiProperties.LengthDensityProperty WeightPerUnit { get; set; }
        ApiProperties.CurrencyProperty CostPerUnit { get; set; }
        /// <summary>
        /// InBom is a BooleanProperty and, like the neighbouring members, can be both read and
        /// written.
        /// </summary>
        ApiProperties.BooleanProperty InBom { get; set; }
    }
}
