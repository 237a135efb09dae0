/*
 * Checks that undoing and then redoing the addition of a virtual wire to a flat cable brings back
 * the wire's original start and end nodes, not new ones. The flat cable is placed with
 * FlatCableCommandTests.PlaceFlatCable on the same invoker.
 */
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Wires added to a flat cable through the command invoker, with undo and redo.</summary>
    [Collection("FlexProject")]
    public class VirtualWireCommandTests
    {
        [Fact]
        public void VirtualWireAddedToAFlatCableGetsItsOwnNodesBackOnRedo()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                var flat = FlatCableCommandTests.PlaceFlatCable(h, invoker, new Point3(0f, 0.1f, 0f), new Point3(0.1f, 0.2f, 0f));
                // The wires slaved to the cable before the add are recorded, so the new wire can
                // be found as the single difference afterwards.
                var before = h.Designer.GetSlavedOccsIs<OccVirtualWire, OccVirtualWire>(flat).ToList();

                invoker.ExecuteCommand(new CmdD3DAddVirtualWireToRPFlatCable(h.Designer, flat, 1));
                var wire = h.Designer.GetSlavedOccsIs<OccVirtualWire, OccVirtualWire>(flat).Except(before).Single();
                // The nodes are captured before Undo so that they can be compared by identity
                // after Redo.
                var start = h.Designer.GetSlavedOccsIs<OccNodeStart, OccNodeStart>(wire).Single();
                var end = h.Designer.GetSlavedOccsIs<OccNodeEnd, OccNodeEnd>(wire).Single();
                invoker.Undo();
                invoker.Redo();

                // Redone, not made again: the wire has its own two nodes back, and no others.
                Assert.Equal(new[] { start }, h.Designer.GetSlavedOccsIs<OccNodeStart, OccNodeStart>(wire));
                Assert.Equal(new[] { end }, h.Designer.GetSlavedOccsIs<OccNodeEnd, OccNodeEnd>(wire));
                // The start node must also be back among the designer's organizer occurrences, not
                // only slaved to the wire.
                Assert.Contains(start, h.Designer.GetOrganizerOccurrences());
            }
        }
    }
}
