/*
 * Returns an enumerable of BaseOccurrence items reported as transformable occurrences.
 */
namespace QUADATO.Harness.ProjectCore {
    using System.Collections.Generic;
    using QUADATO.Harness.ProjectCore.Occurrences;

    public interface ITransformRelatedObjects {
        IEnumerable<BaseOccurrence> GetTransformableOccurrences();
    }
}
