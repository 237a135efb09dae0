using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces.OccurrenceInterfaces
{
    /// <summary>
    /// Wire as OccurrenceInterface
    /// </summary>
    public interface IOccRapidWire : IWire, IRapidWire, IWireElectricalOptions, IControlPathWithBendingRadiusFactor,
        IWireHarnessAddable, ICableUnitAddable, IAutoRoutable, IRoutable, ISegmentRoutable, IElectricalOptionsMember,
        IComplexEntityAddable, ISpecialComponentHost, IReplaceable<LibWire>, IFixedLengthPath
    {
        /// <summary>
        /// MinBendingRadiusFactor (Property).
        /// </summary>
        ApiProperties.DecimalProperty MinBendingRadiusFactor { get; set; }

        /// <summary>
        /// Insulation (Property).
        /// </summary>
        ApiProperties.BooleanProperty Insulation { get; }

        /// <summary>
        /// SeparationCode (Property).
        /// </summary>
        ApiProperties.TextProperty SeparationCode { get; set; }

        /// <summary>
        /// ElClass (Property).
        /// </summary>
        ApiProperties.TextProperty ElClass { get; set; }

        /// <summary>
        /// MaterialCode (Property).
        /// </summary>
        ApiProperties.TextProperty MaterialCode { get; set; }

        /// <summary>
        /// MaxVoltage (Property).
        /// </summary>
        ApiProperties.VoltageProperty MaxVoltage { get; set; }

        /// <summary>
        /// MaxCurrent (Property).
        /// </summary>
        ApiProperties.CurrentProperty MaxCurrent { get; set; }

        /// <summary>
        /// Resistivity (Property).
        /// </summary>
        ApiProperties.ResistivityProperty Resistivity { get; set; }

        /// <summary>
        /// Strands (Property).
        /// </summary>
        ApiProperties.TextProperty Strands { get; set; }

        /// <summary>
        /// BendingRadiiCheck (Property).
        /// </summary>
        ApiProperties.BooleanProperty BendingRadiiCheck { get; set; }

        /// <summary>
        /// RawLength (Property).
        /// </summary>
        ApiProperties.LengthProperty RawLength { get; }

        /// <summary>
        ///  The Interpolation (Property). It shows, what interpolation algorithm is used to draw curved section of wire's virtual route 
        /// </summary>
        Common.Enums.ApiPathInterpolationAlgorithm Interpolation { get; set; }

        /// <summary>
        /// Bending Radius (Property).
        /// </summary>
        ApiProperties.LengthProperty BendingRadius { get; set; }

        /// <summary>
        /// Temperature (Property).
        /// </summary>
        ApiProperties.TemperatureProperty Temperature { get; set; }

        /// <summary>
        /// LeadTime (Property).
        /// </summary>
        ApiProperties.TimeProperty LeadTime { get; set; }

        /// <summary>
        /// ProductColor (Property).
        /// </summary>
        ApiProperties.TextProperty ProductColor { get; set; }

        /// <summary>
        /// QuantityPerPack (Property).
        /// </summary>
        ApiProperties.DecimalProperty QuantityPerPack { get; set; }

        /// <summary>
        /// WeightPerUnit (Property).
        /// </summary>
        ApiProperties.LengthDensityProperty WeightPerUnit { get; set; }

        /// <summary>
        /// CostPerUnit (Property).
        /// </summary>
        ApiProperties.CurrencyProperty CostPerUnit { get; set; }
    }
}
