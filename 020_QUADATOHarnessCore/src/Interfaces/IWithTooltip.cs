namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Data capability to provide a tooltip
    /// </summary>
    public interface IWithTooltip
    {
        /// <summary>
        /// Text shown as a tooltip for the item.
        /// </summary>
        string Tooltip { get; }
    }
}
