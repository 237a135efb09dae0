/*
 * Handler type raised before placement, carrying SortedOccurrences in its OpPlaceEventArgs.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Support;


namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public delegate void OpBeforePlaceObjectEventHandler(object sender, OpPlaceEventArgs<SortedOccurrences> e);
}
