/*
 * Pairs an occurrence with a dimension point type in two public fields set by the constructor,
 * with no checks, so the occurrence may be null and both fields can be reassigned.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
	public class OccurrenceWithDimensionPointType
	{
		public BaseOccurrence Occurrence;
		public ProjectCore.Occurrences.CableDrawing.Enums.DimensionPointType DimensionPointType;


		public OccurrenceWithDimensionPointType(BaseOccurrence occurrence, ProjectCore.Occurrences.CableDrawing.Enums.DimensionPointType dimensionPointType)
		{
			Occurrence = occurrence;
			DimensionPointType = dimensionPointType;
		}
	}
}
