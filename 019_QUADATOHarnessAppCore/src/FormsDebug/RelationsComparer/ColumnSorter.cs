/*
 * GridPosition names five grid places; OccurrenceComparison is a flag set, where Name|ID (3) means
 * both.
 */
using System;

namespace QUADATO.Harness.AppCore.FormsDebug.RelationsComparer
{
	public enum GridPosition
	{
		Source1,
		Intersection,
		Source2,
		In1,
		In2
	}

	[Flags]
	public enum OccurrenceComparison
	{
		None = 0,
		Name = 1,
		ID = 2
	}
}
