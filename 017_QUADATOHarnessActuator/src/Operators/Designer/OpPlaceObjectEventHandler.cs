/*
 * Handler type for object placement. Its signature matches the before-place handler, with
 * SortedOccurrences in the arguments.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Occurrences;


namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public delegate void OpPlaceObjectEventHandler(object sender, OpPlaceEventArgs<SortedOccurrences> e);

}
