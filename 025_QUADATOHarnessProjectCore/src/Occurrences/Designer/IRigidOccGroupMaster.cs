/*
 * Occurrence heading a rigid group: it exposes an origin point, settable rotation and translation
 * value lists, and the grouped occurrences.
 */
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer {
    using System.Collections.Generic;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.ProjectCore.Occurrences;

    public interface IRigidOccGroupMaster : IOccurrence {

		Point3 GetOrigin();

		ValueHolderList Rotation_VH { get; set; }

		ValueHolderList Translation_VH { get; set; }

        IEnumerable<BaseOccurrence> GroupedOccurrences();
    }
}
