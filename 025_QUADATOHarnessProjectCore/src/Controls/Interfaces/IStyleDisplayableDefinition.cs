/*
 * Contract exposing a single settable Place flag for a definition.
 */
namespace QUADATO.Harness.ProjectCore.Controls.Interfaces {
    public interface IStyleDisplayableDefinition {
        bool Place { get; set; }
    }
}
