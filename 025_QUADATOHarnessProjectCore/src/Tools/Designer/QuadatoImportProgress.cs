/*
 * Gives the import's multi-step progress named step starters. Each calls StartStep with a fixed
 * index of 0, 1 or 2 and texts taken from the resource singleton, so the steps passed to the
 * constructor are addressed by those positions.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;

using Singleton = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>;

namespace QUADATO.Harness.ProjectCore.Tools.Designer {
	public class QuadatoImportProgress : MultiStepProgress {
		public QuadatoImportProgress(IEnumerable<MultiStepProgressStep> steps)
			: base(steps) {
		}

		public void StartReadingQuadaToProject() {
			// Step 0 alone passes two texts: the reading caption and an importing caption.
			this.StartStep(0, Singleton.Instance["Designer", "QuadatoImportReadingProject", "Reading QUADATO project"], Singleton.Instance["Designer", "QuadatoImportImportingFromQuadato", "Importing from QUADATO"]);
		}

		public void StartImportingLayoutSpaces() {
			this.StartStep(1, Singleton.Instance["Designer", "QuadatoImportImportingLsGeometry", "Importing layout spaces"]);
		}

		public void StartAutoplaceConnectableParts() {
			this.StartStep(2, Singleton.Instance["Designer", "QuadatoImportAutoplacingTerminals", "Placing connectors / terminals / connectable objects"]);
		}

	}
}
