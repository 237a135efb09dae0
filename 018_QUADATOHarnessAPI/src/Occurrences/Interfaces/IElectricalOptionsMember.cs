using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for occurrences with electrical options
    /// </summary>
    public interface IElectricalOptionsMember : I3DOccurrence
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Electrical options assigned to the element.
        /// </summary>
        IList<ElectricalOption> ElectricalOptions { get; set; }
    }
}
