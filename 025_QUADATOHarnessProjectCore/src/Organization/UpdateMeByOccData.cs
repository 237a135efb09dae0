using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Organization
{
	/// <summary>
	/// POD for the UpdateMeByOcc method to store the needed Parameters
	/// </summary>
	public class UpdateMeByOccData
	{
		#region private Fields

		private List<OccBaseNailboard> _oldOccsList;

		#endregion
		#region public Fields
		// occ nodes from the new wbt-File
		public List<OccBaseNailboard> NewOccs;
		// occurences nodes from the existing nailboard
		public IDictionary<string, OccBaseNailboard> OldOccs;
		// fields for the Updatemet methods
		public Flex2DDrawingInputs NailInps;
		// occurneces which are not used in the new wbt-File, they must be moved outside the drawing area
		public List<OccBaseNailboard> RemovedOldOccs;
		// old available Wires, used during wbt-file updatre
		public IDictionary<string, OccNWireNode> WireNodes;

		#endregion
		public List<OccBaseNailboard> OldOccsList
		{
			// Built from OldOccs on first read and cached. Later changes to OldOccs do not show up
			// here, and OldOccs must be set before the first read.
			get { return _oldOccsList ?? (_oldOccsList = OldOccs.Values.ToList()); }
		}
	}	// Ende UpdateMeByOccData
}
