/*
 * Combines a ribbon cable with cable tie hosting. It adds temperature, lead time and product
 * color, plus pack quantity, weight per unit and cost per unit.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces.OccurrenceInterfaces
{
    /// <summary>
    /// An implementer must satisfy both IRibbonCable and ICableTieHost.
    /// </summary>
    public interface IOccRapidRibbonCable : IRibbonCable, ICableTieHost
    {
        ApiProperties.TemperatureProperty Temperature { get; set; }

        ApiProperties.TimeProperty LeadTime { get; set; }

        ApiProperties.TextProperty ProductColor { get; set; }

        ApiProperties.DecimalProperty QuantityPerPack { get; set; }

        ApiProperties.LengthDensityProperty WeightPerUnit { get; set; }

        ApiProperties.CurrencyProperty CostPerUnit { get; set; }
    }
}
