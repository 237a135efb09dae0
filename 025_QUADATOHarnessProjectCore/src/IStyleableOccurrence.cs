/*
 * Graphical, decorable occurrence that can refresh its content with or without applying a display
 * configuration, or avoid applying one.
 */
namespace QUADATO.Harness.ProjectCore {
    using QUADATO.Harness.ProjectCore.Occurrences;

    public interface IStyleableOccurrence : IGraphicalOccurrence, IDecorable {
        bool AvoidApplyDisplayConfiguration { get; }

        void UpdateContent(bool setDisplayConfig);
        void UpdateContent(DisplayConfiguration displayConfig, bool setDisplayConfig);

        void AfterDisplayConfigApplication();
    }
}
