namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of an auxiliary pin. It is both an auxiliary object and a pin, so it can be used
    /// wherever either is expected. Unlike the read-only FixedExtraLength on the capacitor
    /// accessory, the extra length here can be set; any value is added on top of the calculated
    /// strip length, so a larger value lengthens the stripped part.
    /// </summary>
    public interface IOccAuxiliaryPin : IAuxiliaryObjectBase, IOccPin, IOccSubPart
    {
        /// <summary>
        /// Sets or gets the auxiliary pin radius
        /// </summary>
        LengthProperty Radius { get; set; }

        /// <summary>
        /// Sets or gets the extra length property the auxiliary pin
        /// </summary>
        /// <remarks>
        /// The FixedExtraLength property specifies a variable extra length that must be added to the actual calculated strip length. This means that physically longer stripping lengths can also be implemented.
        /// Caused by this additional length cables must have longer minimal restrictions for cutting stripped cable lengths.
        /// If a cable is stripped outside the regular system defined allowed strip length range, that cable part is forbidden to be cut. This length limit is defined in a companion.xml:
        ///      <MinStvPerformance>Some int meters</MinStvPerformance>
        /// For example, a cable is given a stripping length of 5 cm (0.05 m), but the system allows stripping from 20 cm (0.2 m), the cable will not be stripped.
        /// Another example allowing cutting: A cable is defined to be stripped at 5 cm, but a device pin is having a FixedExtraLength of 5 cm, so most of the cable will be stripped off in the first place. The longest piece of cutting is at the other end of the device pin. As long as it fits the machine restrictions that are set by the MinStvPerformance, cutting is still allowed.
        /// </remarks>
        LengthProperty FixedExtraLength { get; set; }
   }
}
