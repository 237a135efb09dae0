/*
 * Declares the same settable Place flag as IStyleDisplayableDefinition, independently.
 */
namespace QUADATO.Harness.ProjectCore.Controls.Interfaces {
    public interface IStylePlaceableDefinition {
        bool Place { get; set; }
    }
}
