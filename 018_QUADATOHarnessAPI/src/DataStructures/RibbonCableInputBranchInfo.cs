using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Used for splitting flat ribbon cables. Represents an input branch.
    /// </summary>
    public class RibbonCableInputBranchInfo
    {
        /// <summary>
        /// Creates an input branch.
        /// </summary>
        public RibbonCableInputBranchInfo(IControlPoint startPoint, IControlPoint endPoint, List<PlacePosition> branchControlPoints, int wireCount, int firstWireIndex)
        {
            StartingPoint = startPoint as IOccRibbonPin;
            EndPoint = endPoint as IOccRibbonPin;
            // The caller's list is stored as is, not copied, so later changes to it show through
            // this property.
            BranchControlPoints = branchControlPoints;
            // Count and index are wrapped as properties so callers can adjust them before the
            // split.
            FirstWireIndex = new IntegerProperty(firstWireIndex);
            WireCount = new IntegerProperty(wireCount);
        }

        /// <summary>
        /// First wire index (as in wire name from the selected ribbon pin) of the newly created ribbon from this branch. Making new ribbon with 200 signals, can not have first wire index by 300 for example. 
        /// </summary>
        public IntegerProperty FirstWireIndex { get; set; }

        /// <summary>
        /// Number of signals in the ribbon specified by this input branch.
        /// </summary>
        public IntegerProperty WireCount { get; set; }

        /// <summary>
        /// Ribbon pin that starts the selected branch.
        /// </summary>
        public IOccRibbonPin StartingPoint { get; }

        /// <summary>
        /// Intermediate positions the new branch passes through, kept in the given order.
        /// </summary>
        public List<PlacePosition> BranchControlPoints { get; }

        /// <summary>
        /// Endpoint of the branch. It's returned in the results of the split.
        /// </summary>
        public IOccRibbonPin EndPoint { get; }
    }
}
