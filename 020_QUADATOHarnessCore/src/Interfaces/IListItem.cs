namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Base entity for all items in a list control. Apart from
    /// <see cref="Text"/> provides also <see cref="HintText"/> property
    /// i.e. a text hint for certain list control.
    /// </summary>
    public interface IListItem
    {
        /// <summary>
        /// Stable key for the item, kept separate from the displayed Text.
        /// </summary>
        string ID { get; }

        string Text { get; }

        string HintText { get; }
    }
}
