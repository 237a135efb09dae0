namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// InteractiveGrid items interface - all item, added to IG should implement this interface
    /// </summary>
    public interface IGridDisplayable
    {
        /// <summary>
        /// Text shown for the item in the grid.
        /// </summary>
        string GetDisplayedText();
    }
}
