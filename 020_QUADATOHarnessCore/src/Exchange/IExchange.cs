namespace QUADATO.Harness.Core.Exchange
{
    /// <summary>
    /// An import or export run: its outcome once it has finished (the common base of the 3D importers
    /// and exporters).
    /// </summary>
    public interface IExchange
    {
        ExchangeResult OperationResult { get; }
    }

    /// <summary>
    /// Where an exchange run writes its messages.
    /// </summary>
    public enum LoggerType
    {
        /// <summary>The program's log, one task group per run.</summary>
        LOGGER_TYPE_COMMON,
        /// <summary>The exchange's own logger (its report window).</summary>
        WinForm,
    }
}
