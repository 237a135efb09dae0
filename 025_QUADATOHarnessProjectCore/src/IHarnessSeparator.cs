/*
 * Declares one read-write flag for harness ID separation on implementers.
 */
namespace QUADATO.Harness.ProjectCore {
    public interface IHarnessSeparator {
        bool HarnessIDSeparation { get; set; }
    }
}
