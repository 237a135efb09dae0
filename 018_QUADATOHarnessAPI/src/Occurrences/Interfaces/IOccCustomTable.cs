namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// A 2D table that contains user defined configuration reflecting to their own number of columns and rows as well as table content.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This table allows the user to instantly modify the table property by assigning new property arrays.
    /// </para>
    /// <para>
    /// <inheritdoc cref="IOccCommonTable" path="/remarks"/>
    /// </para>
    /// </remarks>
    public interface IOccCustomTable : IOccCommonTable
    {
        /// <summary>
        /// Sets the table content rows and columns of the user defined table
        /// </summary>
        void SetTableContent(TextProperty[,] content);
    }
}
