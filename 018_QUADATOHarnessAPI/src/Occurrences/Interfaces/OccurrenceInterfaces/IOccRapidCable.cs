/*
 * Declares the extra cable occurrence properties for bending factor, temperature, lead time,
 * product color and pack quantity. It also covers weight and cost per unit, on top of ICable.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces.OccurrenceInterfaces
{
    public interface IOccRapidCable : ICable
    {
        /// <summary>
        /// Unlike the other values here, this is a plain decimal with no unit type.
        /// </summary>
        ApiProperties.DecimalProperty MinBendingRadiusFactor { get; set; }

        ApiProperties.TemperatureProperty Temperature { get; set; }

        ApiProperties.TimeProperty LeadTime { get; set; }

        ApiProperties.TextProperty ProductColor { get; set; }

        ApiProperties.DecimalProperty QuantityPerPack { get; set; }

        ApiProperties.LengthDensityProperty WeightPerUnit { get; set; }

        ApiProperties.CurrencyProperty CostPerUnit { get; set; }
    }
}
