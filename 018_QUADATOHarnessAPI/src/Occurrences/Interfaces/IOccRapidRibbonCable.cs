/*
 * Combines the ribbon cable, cable tie host and wire-adding contracts, then adds a settable
 * temperature, lead time, product color, pack quantity, weight per unit and cost per unit.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidRibbonCable : IRibbonCable, ICableTieHost, IRPAddWire // ICableTieHost as the OccurrenceInterfaces copy gives it
    {
        ApiProperties.TemperatureProperty Temperature { get; set; }
        ApiProperties.TimeProperty LeadTime { get; set; }
        ApiProperties.TextProperty ProductColor { get; set; }
        ApiProperties.DecimalProperty QuantityPerPack { get; set; }
        ApiProperties.LengthDensityProperty WeightPerUnit { get; set; }
        ApiProperties.CurrencyProperty CostPerUnit { get; set; }
    }
}
