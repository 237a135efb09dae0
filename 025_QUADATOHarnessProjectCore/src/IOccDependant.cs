using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Interfaces ensuring agregations of temporary objects 
    /// like OccPinConnection etc.
    /// </summary>
    public interface IOccDependant
    {
        /// <summary>
        /// setter of internal dependant Occurences.
        /// </summary>
        /// <param name="occs">dependant occurences</param>
        void SetDepOccurrences(IEnumerable<BaseOccurrence> occs);
        /// <summary>
        /// Getter of internal dependant Occurences.
        /// </summary>
        IEnumerable<BaseOccurrence> GetDepOccurrences();
    }
}
