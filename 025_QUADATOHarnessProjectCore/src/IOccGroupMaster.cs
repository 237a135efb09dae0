/*
 * Declares a group master contract with two queries that return BaseOccurrence sequences: the
 * graphical sub-ordered objects and all occurrences.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    public interface IOccGroupMaster 
    { 
    #region User Code

    IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects();

    IEnumerable<BaseOccurrence> GetAllOccurrences();
    #endregion
    }
}
