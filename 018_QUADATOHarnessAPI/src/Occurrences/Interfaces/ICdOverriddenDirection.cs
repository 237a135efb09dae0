using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for path elements in drawing.
    /// </summary>
    public interface ICdOverriddenDirection : ICdControlPath
    {
        /// <summary>
        /// Gets or sets OverriddenDirection.
        /// </summary>
        ApiBendEdgeDirection OverriddenDirection { get; set; }
    }
}
