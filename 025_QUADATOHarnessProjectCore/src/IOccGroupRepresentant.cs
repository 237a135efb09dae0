/*
 * Declares an occurrence that, given a group of type T, which must be an
 * IDesignerVirtualOccGroupMaster, returns the BaseOccurrence items it represents in that group.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    public interface IOccGroupRepresentant<T> : IOccurrence where T : IDesignerVirtualOccGroupMaster
    { 
    #region User Code
        IEnumerable<BaseOccurrence> GetRepresentedOccurrences(T group);
    #endregion
    }
}
