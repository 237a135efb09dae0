using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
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
                var flat = PlaceFlatCable(h, invoker, new Point3(0f, 0.1f, 0f), new Point3(0.1f, 0.2f, 0f));
                var before = h.Designer.GetSlavedOccsIs<OccVirtualWire, OccVirtualWire>(flat).ToList();

                invoker.ExecuteCommand(new CmdD3DAddVirtualWireToRPFlatCable(h.Designer, flat, 1));
                var wire = h.Designer.GetSlavedOccsIs<OccVirtualWire, OccVirtualWire>(flat).Except(before).Single();
                var start = h.Designer.GetSlavedOccsIs<OccNodeStart, OccNodeStart>(wire).Single();
                var end = h.Designer.GetSlavedOccsIs<OccNodeEnd, OccNodeEnd>(wire).Single();
                invoker.Undo();
                invoker.Redo();

                // Redone, not made again: the wire has its own two nodes back, and no others.
                Assert.Equal(new[] { start }, h.Designer.GetSlavedOccsIs<OccNodeStart, OccNodeStart>(wire));
                Assert.Equal(new[] { end }, h.Designer.GetSlavedOccsIs<OccNodeEnd, OccNodeEnd>(wire));
                Assert.Contains(start, h.Designer.GetOrganizerOccurrences());
            }
        }

        /// <summary>A flat cable of four wires between two flat connectors placed at <paramref name="a"/> and <paramref name="b"/>.</summary>
        private static OccFlatCable PlaceFlatCable(DesignedHarness h, CommandInvoker invoker, Point3 a, Point3 b)
        {
            OccConnector Place(Point3 at)
            {
                var def = new RPConnectorDefinition { PinNamePrefix = "F", Flat = true };
                def.PinCount.ValueHolder.NumVal = 4;
                var cmd = new CmdD3DPlaceRPConnectorR(h.Designer, def) { PreparedInputs = new List<Input> { new SnappedPositionInput(at) { RequestName = "Position" } } };
                invoker.ExecuteCommand(cmd);
                return (OccConnector)cmd.CreatedOccurrence;
            }
            OccConnector ca = Place(a), cb = Place(b);
            OccFlatSuperPin pa = ca.SuperPins.OfType<OccFlatSuperPin>().Single(), pb = cb.SuperPins.OfType<OccFlatSuperPin>().Single();
            var fdef = new RPFlatCableDefinition();
            fdef.WireCount.ValueHolder.NumVal = 4;
            var cable = (FlatCable)h.Project.LibraryPool.GetEntityRPFlatCable(fdef);
            var branch = new TemporaryBranchInfo(0, 4, pa, pb, new List<ControlPointPositionInfo>());
            var pins = ca.GetPins().Zip(cb.GetPins(), (p, q) => new Pair<IOccPin, IOccPin>(p, q)).ToList();
            var place = new CmdD3DPlaceRpFlatCableWithCPsDynamic(h.Designer, cable, pa, pb, new List<TemporaryBranchInfo> { branch }, LinkType.None, cable.GUID, pins);
            invoker.ExecuteCommand(place);
            return (OccFlatCable)place.CreatedOccurrence;
        }
    }
}
