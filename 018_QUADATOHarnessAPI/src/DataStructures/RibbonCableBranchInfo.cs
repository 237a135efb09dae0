using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using Enums = QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Represents information regarding the ribbon cable branches.
    /// </summary>
    public class RibbonCableBranchInfo
    {
        /// <summary>
        /// The lists are stored as given without copying, so changes by the caller show up here.
        /// </summary>
        internal RibbonCableBranchInfo(List<IControlPoint> controlPoints, List<IWireCommon> wires)
        {
            ControlPoints = controlPoints;
            Wires = wires;
        }

        /// <summary>
        /// Gets the ControlPoints of the branch.
        /// </summary>
        public List<IControlPoint> ControlPoints { get; internal set; }

        /// <summary>
        /// Gets the Wires of the branch.
        /// </summary>
        public List<IWireCommon> Wires { get; internal set; }
    }
}
