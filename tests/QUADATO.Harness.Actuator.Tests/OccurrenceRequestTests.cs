using System.Linq;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>A command's request for occurrences, answered in the designer while another command's operator runs.</summary>
    [Collection("FlexProject")]
    public class OccurrenceRequestTests
    {
        // The running command's operator picks connectors; a command then asks for connectors. A connector the user
        // picked before answers at once; with none picked the request filters the picking with its own test until it
        // ends. Either way the running operator has its filters back when the request has ended.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ConnectorRequestEndedLeavesTheRunningOperatorItsFilters(bool pickedBefore)
        {
            using (var h = new DesignedHarness())
            {
                var outer = new OpD3DSelectEntity(h.Designer, new[] { typeof(OccConnector) });
                outer.Attach();
                if (pickedBefore)
                    h.Designer.SelectSet.Add(h.X1);

                var args = OccurrenceRequest.CreateArgs(h.Designer, true, false, o => o is OccConnector);
                var op = new OccurrenceRequest(null, "Connectors", null, h.Designer, args).CreateOperators().Single();
                var answered = false;
                op.ValueConfirmed += (o, input) => answered = true;
                op.Attach();
                op.Detach();
                op.Dispose();

                Assert.Equal(pickedBefore, answered);
                Assert.Equal(new[] { typeof(OccConnector) }, h.Designer.SelectSet.FilterTypeList);
                Assert.Equal(new[] { typeof(OccConnector) }, h.Designer.HighlightSet.FilterTypeList);
                outer.Detach();
                outer.Dispose();
            }
        }
    }
}
