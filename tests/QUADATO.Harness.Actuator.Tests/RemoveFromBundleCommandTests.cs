using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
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
    /// <summary>A wire routed over a bundle taken out of it again, keeping its path, through the command invoker.</summary>
    [Collection("FlexProject")]
    public class RemoveFromBundleCommandTests
    {
        [Fact]
        public void WireTakenOutGivenOnlyTheBundlesFirstEndRunsStraightAgain()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                // A wire between two free pins 100 mm apart, 20 mm beside a bundle through a point 50 mm off, routed over it.
                var p1 = new CmdD3DPlaceDummyPinDynamic(h.Designer, new Vector3(0f, 0.02f, 0f));
                var p2 = new CmdD3DPlaceDummyPinDynamic(h.Designer, new Vector3(0.1f, 0.02f, 0f));
                invoker.ExecuteCommand(p1);
                invoker.ExecuteCommand(p2);
                var wirePart = (Wire)h.Project.LibraryPool.GetEntityRPWire(new RPWireDefinition());
                var placeWire = new CmdD3DPlaceWireDynamic(h.Designer, wirePart, null, null,
                    (OccOrientedControlPoint)p1.CreatedOccurrence, (OccOrientedControlPoint)p2.CreatedOccurrence, LinkType.None);
                invoker.ExecuteCommand(placeWire);
                var wire = (OccWire)placeWire.CreatedOccurrence;
                var points = new List<SnappedPositionData>
                {
                    new SnappedPositionData(new Point3(0f, 0f, 0f)),
                    new SnappedPositionData(new Point3(0.05f, -0.05f, 0f)),
                    new SnappedPositionData(new Point3(0.1f, 0f, 0f)),
                };
                var place = new CmdD3DPlaceBundleDynamic(h.Designer, CmdRunEnv.Designer, points);
                invoker.ExecuteCommand(place);
                var bundle = (OccBundle)place.CreatedOccurrenceSorted.Occurrence;
                var straight = wire.ComputeFullLength();
                invoker.ExecuteCommand(new CmdD3DAutoRouteWires(h.Designer));
                Assert.Contains(wire, h.Designer.GetSlavedOccs(bundle));

                // Only the bundle's first end is given; the other end is found from the bundle.
                bundle.GetRealEndPoints(out var first, out _);
                invoker.ExecuteCommand(new CmdD3DRemoveFromBundlePreservePathFullDynamic(h.Designer, wire, new IOccBundle[] { bundle }, first.ID, null));
                Assert.DoesNotContain(wire, h.Designer.GetSlavedOccs(bundle));
                Assert.Equal(straight, wire.ComputeFullLength(), 3);
            }
        }
    }
}
