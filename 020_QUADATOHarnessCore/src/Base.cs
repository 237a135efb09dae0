namespace QUADATO.Harness.Core
{
    /// <summary>
    /// Defines which product of QUADATO to work with.
    /// </summary>
    public enum QuadatoProducts
    {
        /// <summary>
        /// Product this instance works with.
        /// </summary>
        Electric_P8,
        Pro_Panel,
        Fluid
    };

    /// <summary>
    /// Event result enumeration
    /// </summary>
    public enum EventResult
    {
        /// <summary>
        /// OK part of result
        /// </summary>
        OK,
        /// <summary>
        /// CANCEL part of result
        /// </summary>
        CANCEL,
        /// <summary>
        /// The event handler did not respond to the event.
        /// </summary>
        NOT_HANDLED
    };
}
