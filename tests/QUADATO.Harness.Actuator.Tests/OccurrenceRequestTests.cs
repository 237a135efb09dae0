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
        [Fact]
        public void ConnectorPickedBeforeTheRequestAnswersItAndTheRunningOperatorKeepsItsFilters()
        {
            using (var h = new DesignedHarness())
            {
                // The running command's operator picks connectors; the user has picked X1.
                var outer = new OpD3DSelectEntity(h.Designer, new[] { typeof(OccConnector) });
                outer.Attach();
                h.Designer.SelectSet.Add(h.X1);

                // A command asks for connectors: the picked one answers at once.
                var args = OccurrenceRequest.CreateArgs(h.Designer, true, false, o => o is OccConnector);
                var op = new OccurrenceRequest(null, "Connectors", null, h.Designer, args).CreateOperators().Single();
                var answered = false;
                op.ValueConfirmed += (o, input) => answered = true;
                op.Attach();
                op.Detach();
                op.Dispose();

                Assert.True(answered);
                Assert.Equal(new[] { typeof(OccConnector) }, h.Designer.SelectSet.FilterTypeList);
                Assert.Equal(new[] { typeof(OccConnector) }, h.Designer.HighlightSet.FilterTypeList);
                outer.Detach();
                outer.Dispose();
            }
        }
    }
}
