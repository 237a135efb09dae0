namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// A 2D table linked to a specific control path.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This table contains information from the actual control data, represents information about attribute configuration aspects of cable layers.
    /// </para>
    /// <para>
    /// <inheritdoc cref="IOccCommonTable" path="/remarks"/>
    /// </para>
    /// </remarks>
    public interface IOccControlPathTable : IOccCommonTable
    {
        /// <inheritdoc cref="IApiObject.OriginalOccId" path="/summary"/>
        Base2DOccurrence LinkedOccurrence { get; }
    }
}
