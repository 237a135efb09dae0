/*
 * Checks that positioning a placed terminal strip with an empty list of terminals still leaves the
 * strip highlightable. The strip comes from the place command's TerminalStrip result and is passed
 * to the position command on the same invoker.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Positioning a placed terminal strip together with its terminals (as the platform import does).</summary>
    [Collection("FlexProject")]
    public class TerminalStripPositionCommandTests
    {
        [Fact]
        public void StripWithNothingToPlaceStaysHighlightable()
        {
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                var place = new CmdD3DPlaceTerminalStrip(h.Designer, "XT1", false);
                invoker.ExecuteCommand(place);
                var strip = place.TerminalStrip;

                // The edge case tested is the empty list: there are no terminals to position.
                invoker.ExecuteCommand(new CmdD3DPositionPlacedTerminalStripWithTerminalsR(h.Designer, strip, new List<string>(), true));

                Assert.True(strip.Highlightable);
            }
        }
    }
}
