using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Root occurrence contract; almost every other occurrence interface repeats these bases.
    /// </summary>
    public interface IOccurrence : System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        /// <summary>
        /// Name (Name)
        /// </summary>
        TextProperty Name { get; }
        
        /// <summary>
        /// Get the subordinated occurrences for this occurrence.
        /// The subordinated occurrences are the "children" for this occurrence.
        /// </summary>
        /// <returns>Collection of subordinated occurrences.</returns>
        IEnumerable<BaseOccurrence> Children { get; }

        /// <summary>
        /// Get the parent occurrences for this occurrence.
        /// The parent occurrences are the "owners" of this occurrence.
        /// </summary>
        /// <returns>Collection of parent occurrences.</returns>
        IEnumerable<BaseOccurrence> Parents { get; }

        /// <summary>
        /// Identifies if the current occurrence is still valid. Occurrences that are deleted or removed from the project should no longer be used in the API.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Rapid indicator (IsRapid)
        /// Indicator if the harness item or placeholder is a Flex.
        /// </summary>
        BooleanProperty IsRapid { get; }
    }
}
