namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurence of twisted cables
    /// </summary>
    public interface IOccCablesTwist : ICableSublayer, IControlPathWithEnds
    {
        /// <summary>
        /// Gets or sets cable's geometric specification
        /// </summary>
        /// <remarks>
        /// Get the twist factor of the twisted cables the number of full turns per unit of length. If twisted cables are 1:1 a value of 10 / 1 1/m. If twisted cables are 1:2 a value of 5 / 1 1/m is returned.
        /// </remarks>
        DecimalProperty TwistFactor { get; }
    }
}
