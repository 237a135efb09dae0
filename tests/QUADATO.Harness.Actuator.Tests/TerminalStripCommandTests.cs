using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.TerminalStrips;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Adding a terminal to a terminal strip through the command invoker, with undo.</summary>
    [Collection("FlexProject")]
    public class TerminalStripCommandTests
    {
        [Fact]
        public void TerminalAddedToStripIsListedByItAndUndoTakesItOut()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                var place = new CmdD3DPlaceTerminalStrip(h.Designer, "XT1", false);
                invoker.ExecuteCommand(place);
                var strip = place.TerminalStrip;
                // X2 made a terminal as the property grid's connector type does.
                h.X2.ConnectableObjectType = ConnectableObjectType.Terminal;

                invoker.ExecuteCommand(new CmdD3DAddToTerminalStripR(h.Designer).WithInput(h.X2).WithInput(strip));
                Assert.Contains(h.X2, strip.GroupedOccurrences());

                invoker.Undo();
                Assert.DoesNotContain(h.X2, strip.GroupedOccurrences());
            }
        }
    }
}
