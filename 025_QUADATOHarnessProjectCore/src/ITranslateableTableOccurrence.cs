/*
 * Drawing table occurrence that returns its content as a two-dimensional string grid.
 */
namespace QUADATO.Harness.ProjectCore {
	public interface ITranslateableTableOccurrence : IDrawingTableOccurrence {
		string[,] GetTableContent();
	}
}
