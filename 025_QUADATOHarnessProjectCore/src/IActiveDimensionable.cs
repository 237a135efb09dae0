using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.ProjectCore
{
	/// <summary>
	/// Occurrence that can create and own <see cref="Occurrences.Workdesk.OccActiveDimensionBase"/> children.
	/// </summary>
	public interface IActiveDimensionable : IDesignerOccurrence
	{
		/// <summary>
		/// Create the actual <see cref="System.Collections.Generic.IEnumerable{OccActiveDimensionBase}"/>.
		/// Does not set representation (e.g. padding) as positions might be not yet calculated.
		/// </summary>
		IEnumerable<OccActiveDimensionBase> CreateActiveDimensions();

		/// <summary>
		/// Destroy the occurrences in <see cref="System.Collections.Generic.IEnumerable{OccActiveDimensionBase}"/>.
		/// </summary>
		void DestroyActiveDimensions();

		/// <summary>
		/// Return the actual <see cref="System.Collections.Generic.IEnumerable{OccActiveDimensionBase}"/>.
		/// </summary>
		IEnumerable<OccActiveDimensionBase> GetActiveDimensions();

		/// <summary>
		/// Create and update given <see cref="System.Collections.Generic.IEnumerable{OccActiveDimensionBase}"/>.
		/// </summary>
		IEnumerable<OccActiveDimensionBase> UpdateCreateActiveDimensions();

		/// <summary>
		/// Get the calculated distance for the given dimension.
		/// </summary>
		float GetDimensionDistance(OccActiveDimensionBase dim);
	}
}
