/*
 * Callbacks from a parent occurrence: after its graphics attach, and on visibility changes,
 * passing old and new values.
 */
namespace QUADATO.Harness.ProjectCore {
    using QUADATO.Harness.ProjectCore.Occurrences;

    public interface IParentDependent {
        void UpdateAfterGraphicAttached(BaseGraphOcc parent);
        void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue);
        void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue);
    }
}
