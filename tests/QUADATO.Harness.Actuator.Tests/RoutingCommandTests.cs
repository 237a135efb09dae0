using System.Collections.Generic;
using System.Linq;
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
    /// <summary>A wire routed over a placed bundle, automatically and manually, and unrouted or taken out of it keeping its path, through the command invoker.</summary>
    [Collection("FlexProject")]
    public class RoutingCommandTests
    {
        [Fact]
        public void WireRoutedOverABundleFollowsItAndTheRouteIsUndone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                var (wire, bundle) = PlaceWireBesideBundle(h, invoker);
                var straight = wire.ComputeFullLength();
                Assert.InRange(straight, 0.1f, 0.11f);

                // Routed: 20 mm to the bundle, along its 141 mm, 20 mm to the pin: 181.4 mm against 100 mm straight (add-ons in proportion).
                invoker.ExecuteCommand(new CmdD3DAutoRouteWires(h.Designer));
                Assert.Contains(wire, h.Designer.GetSlavedOccs(bundle));
                Assert.Equal(straight * 1.814f, wire.ComputeFullLength(), 3);
                invoker.Undo();
                Assert.False(wire.IsBundledAnywhere);
                Assert.Equal(straight, wire.ComputeFullLength());
                invoker.Redo();
                Assert.Equal(straight * 1.814f, wire.ComputeFullLength(), 3);
                // Split where it enters the bundle: only the half running through it is in the bundle.
                var split = new CmdD3DSplitBundleDynamic(h.Designer, h.Designer.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(bundle).First(), wire);
                invoker.ExecuteCommand(split);
                Assert.Single(new[] { split.NewPath1, split.NewPath2 }, half => h.Designer.GetSlavedOccs(bundle).Contains(half));
                invoker.Undo();
                // Unrouted as the user does it (the wire selected): out of the bundle, straight again; undone.
                h.Designer.SelectSet.Add(wire);
                invoker.ExecuteCommand(new CmdD3DUnroute(h.Designer));
                Assert.False(wire.IsBundledAnywhere);
                Assert.Equal(straight, wire.ComputeFullLength(), 3);
                invoker.Undo();
                Assert.Contains(wire, h.Designer.GetSlavedOccs(bundle));
                invoker.Undo();

                // Manually through the chosen bundle, the wire selected first.
                h.Designer.SelectSet.Add(wire);
                invoker.ExecuteCommand(new CmdD3DDynamicRouteManual(h.Designer, new IOccBundle[] { bundle }));
                Assert.Contains(wire, h.Designer.GetSlavedOccs(bundle));
                Assert.Equal(straight * 1.814f, wire.ComputeFullLength(), 3);
                // Unrouted again: the manual route's relation to the bundle goes too.
                invoker.ExecuteCommand(new CmdD3DUnroute(h.Designer));
                Assert.DoesNotContain(wire, h.Designer.GetSlavedOccs(bundle));
                invoker.Undo();
                invoker.Undo();
                Assert.False(wire.IsBundledAnywhere);
            }
        }

        [Fact]
        public void WireTakenOutGivenOnlyTheBundlesFirstEndRunsStraightAgain()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                // The wire beside the bundle, routed over it.
                var (wire, bundle) = PlaceWireBesideBundle(h, invoker);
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

        /// <summary>A wire between two free pins 100 mm apart, 20 mm beside a bundle through a point 50 mm off (the wire placed first).</summary>
        private static (OccWire wire, OccBundle bundle) PlaceWireBesideBundle(DesignedHarness h, CommandInvoker invoker)
        {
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
            return (wire, (OccBundle)place.CreatedOccurrenceSorted.Occurrence);
        }
    }
}
