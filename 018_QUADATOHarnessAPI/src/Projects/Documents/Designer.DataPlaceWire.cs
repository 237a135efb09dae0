using System.Collections.Generic;
using QUADATO.Harness.MathLib;  // Point3
using QUADATO.Harness.ProjectCore;  // IOccPin
using QUADATO.Harness.ProjectCore.Occurrences.Designer; // OccOrientedControlPoint

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Represents a document of type designer.
    /// A designer document can contain a drawing, project or a template
    /// </summary>
    public abstract partial class Designer : GraphicDocument
    {
        /// <summary>
        /// Groups the pins and control points needed to place one wire; as a struct it is copied by
        /// value, but the MiddleCPsPositions list inside is shared between copies.
        /// </summary>
        internal struct DataPlaceWire
        {
            internal IOccPin StartPin;
            internal IOccPin EndPin;
            internal OccOrientedControlPoint StartCp;
            internal OccOrientedControlPoint EndCp;
            /// <summary>
            /// Positions of the intermediate points between StartCp and EndCp; left null unless
            /// assigned.
            /// </summary>
            internal List<Point3> MiddleCPsPositions;
        }
    }
}
