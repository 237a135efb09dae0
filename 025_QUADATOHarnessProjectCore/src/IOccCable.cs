/*
 * Defines a cable as a flexible-length occurrence that can look up a CableEntity sub-entity by
 * library ID, list its super pins and report its two real end points.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.LibEntities;
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.ProjectCore {
    public interface IOccCable : IFlexibleLength {
        CableEntity GetLibEntitySubEntity(string LibID);
        List<OccSuperPin> GetSuperPins();
        /// <summary>
        /// Both ends come back through out parameters, so a caller gets the pair in one call.
        /// </summary>
        void GetRealEndPoints(out OccOrientedControlPoint e1, out OccOrientedControlPoint e2);
    }
}
