/*
 * Exposes an ID and a text value for an occurrence.
 */
namespace QUADATO.Harness.ProjectCore {
    public interface ITextOccurrence {
        string ID { get; }
        string GetText();
    }
}
