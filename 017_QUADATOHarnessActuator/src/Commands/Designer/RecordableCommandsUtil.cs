/*
 * Extension helpers that turn occurrences, renderables and snapped positions into input records
 * for command recording. Occurrences are converted with an explicit cast to OccurrenceInput, and
 * the request name is then stamped on the result.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CableDrawing;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	public static class RecordableCommandsUtil
	{
		/// <summary>
		/// Every element gets the same request name as the collection.
		/// </summary>
		public static OccurrencesInput GetOccsInput(this IEnumerable<BaseOccurrence> occs, string requestName = null) =>
			new(occs.Select(occ => GetOccInput(occ, requestName))) {RequestName = requestName,};

		public static OccurrenceWithDimensionPointTypeInput GetOccsWithDimensioningPointTypeInput(OccurrenceWithDimensionPointType[] occDim,
			string requestName = null)
		{
			if (occDim == null)
			{
				return null;
			}

			// Only the first array entry is converted; any further entries are ignored.
			var dimOcc = OccurrenceWithDimensionPointTypeInput.CreateFromOccurrenceInput(
				(OccurrenceInput)occDim.FirstOrDefault().Occurrence,
				requestName);

			dimOcc.DimensionPointType = (int)occDim.FirstOrDefault().DimensionPointType;

			return dimOcc;
		}

		public static OccurrenceInput GetOccInput(this BaseOccurrence occ, string requestName = null)
		{
			// Relies on an explicit conversion from BaseOccurrence to OccurrenceInput.
			var occInput = (OccurrenceInput)occ;
			occInput.RequestName = requestName;
			return occInput;
		}

		public static RenderablesInput GetRndsInput(this IEnumerable<IRenderable> rnds) => new(rnds.Select(GetRndInput));

		/// <summary>
		/// GetType().Name records the runtime type, not the declared interface.
		/// </summary>
		public static RenderableInput GetRndInput(this IRenderable rnd) => new(rnd.Name, rnd.GetType().Name) {ID = rnd.ID,};

		/// <summary>
		/// A null occurrence gives a null MasterOccurrence; the offset is stored with the plane.
		/// </summary>
		public static SnappedPositionInput GetSnappedPositionInput(BaseOccurrence occ, Plane pl, Point3 plPoint, float offset,
			Matrix4 transform) =>
			new()
			{
				MasterOccurrence = occ != null ? GetOccInput(occ) : null,
				MasterRefPlane = new PlaneOffsetInput(pl, offset) {PlanePoint = new PointInput(plPoint),},
				Position = new TransformationInput(transform),
			};
	}
}
