/*
 * Combines a styleable, graphical occurrence with its decoration set occurrence and a flag to skip
 * creating decorations.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDecorableOccurrence : IStyleableOccurrence, IGraphicalOccurrence
	{
		OccNDecorationSet DecorationOccurrence { get; }
		bool AvoidDecorationCreation { get; }
    }
}
