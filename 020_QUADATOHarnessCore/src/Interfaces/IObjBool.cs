namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Check box interface with added <see cref="IGridDisplayable"/>
    /// functionality in the forefront.
    /// </summary>
    public interface IObjBool : IGridDisplayable
    {
        /// <summary>
        /// State of the check box shown in the grid row.
        /// </summary>
        bool Checked { get; set; }
    }
}
