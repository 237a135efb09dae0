using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Electrical options and the library id are both read-only here.
    /// </summary>
    public interface IReadOnlyElectricalOptionsMember : IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        /// <summary>
        /// Electrical options (ElectricalOptions)
        /// Electrical options read from the library.
        /// </summary>
        IList<ElectricalOption> ElectricalOptions { get; }

        /// <summary>
        /// Library occurrence id (OriginalOccId)
        /// Original library occurrence ID.
        /// </summary>
        string OriginalOccId { get; }
    }
}
