using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>Rules of the graphics layer that the project's documents rest on.</summary>
    public class GraphicsRuleTests
    {
        [Fact]
        public void ReopenedDesignerKeepsTheRouteOfTheWiresTube()
        {
            using (var h = new DesignedHarness())
            {
                var designer = h.WriteAndReopenDesigner();

                // The tube is built again by its class; its points (the connectors' super pins, 0.2 m
                // apart) come from its stored geometry.
                var wire = designer.GetOrganizerOccurrences().OfType<OccWire>().Single();
                Assert.Equal(0.2f, wire.GetPolycylinders().Single().Length, 4);
            }
        }
    }
}
