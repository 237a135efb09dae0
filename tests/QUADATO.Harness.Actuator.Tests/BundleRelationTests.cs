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
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Relations read under the name they are written with (bundle to routed wire, pattern to its copies), through the command invoker.</summary>
    [Collection("FlexProject")]
    public class BundleRelationTests
    {
        /// <summary>A wire between two free pins beside a straight bundle, auto-routed through it.</summary>
        private static (OccWire wire, OccBundle bundle) Route(DesignedHarness h, CommandInvoker invoker)
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            var p1 = new CmdD3DPlaceDummyPinDynamic(h.Designer, new Vector3(0f, 0.02f, 0f));
            var p2 = new CmdD3DPlaceDummyPinDynamic(h.Designer, new Vector3(0.1f, 0.02f, 0f));
            invoker.ExecuteCommand(p1);
            invoker.ExecuteCommand(p2);
            var wirePart = (Wire)h.Project.LibraryPool.GetEntityRPWire(new RPWireDefinition());
            var placeWire = new CmdD3DPlaceWireDynamic(h.Designer, wirePart, null, null,
                (OccOrientedControlPoint)p1.CreatedOccurrence, (OccOrientedControlPoint)p2.CreatedOccurrence, LinkType.None);
            invoker.ExecuteCommand(placeWire);
            var points = new List<SnappedPositionData> { new SnappedPositionData(new Point3(0f, 0f, 0f)), new SnappedPositionData(new Point3(0.1f, 0f, 0f)) };
            var place = new CmdD3DPlaceBundleDynamic(h.Designer, CmdRunEnv.Designer, points);
            invoker.ExecuteCommand(place);
            invoker.ExecuteCommand(new CmdD3DAutoRouteWires(h.Designer));
            return ((OccWire)placeWire.CreatedOccurrence, (OccBundle)place.CreatedOccurrenceSorted.Occurrence);
        }

        [Fact]
        public void RoutedBundleTakesItsSizeFromItsWiresAndPassesTurnsOfItsPointsToThem()
        {
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                var (wire, bundle) = Route(h, invoker);
                var routed = h.Designer.GetSlavedOccsIs<OccWire, OccWire>(bundle).ToList();
                Assert.Contains(wire, routed);
                // The bundle's size comes from the wires it routes, not its 5 mm default (OccBundle.UpdateRadius).
                Assert.Equal(bundle.GetBundleRad(routed.Select(w => w.Radius).ToArray()), bundle.Radius);
                // A turn of its end point goes on to the wires leaving it there (OccControlPath.UpdateSlaveOrientations).
                var end = h.Designer.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(bundle).Last();
                Assert.Contains(wire, bundle.GetChildPathsFromPoint(end));
                invoker.Undo();
                Assert.Equal(0.005f, bundle.Radius);
            }
        }

        [Fact]
        public void PatternedPartKnowsItsPatternWhichHoldsOneCloneACopy()
        {
            using (var h = new DesignedHarness())
            {
                Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
                var invoker = new CommandInvoker();
                h.Designer.CommandInvoker = invoker;
                invoker.ExecuteCommand(new CmdD3DPatternDynamic(h.Designer, CmdRunEnv.Workspace, h.X2, new PatternSettingsOcc { CountX = 2, CountY = 1, CountZ = 1 }));
                // The pattern relates the part as SLAVE (OccSupportPattern.SetUpFirstRel); the part finds it by that name.
                var pattern = h.Designer.GetOrganizerOccurrences().OfType<OccSupportPattern>().Single();
                Assert.Same(pattern, h.X2.GetMasterPattern());
                // The pattern's update clones the part once per copy.
                Assert.Equal(2, pattern.GroupedOccurrences().Count());
            }
        }

        [Fact]
        public void UnrouteOfTheWireImportTakesTheWireOutOfItsBundle()
        {
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                var (wire, bundle) = Route(h, invoker);
                // As 017 CmdD3DImportWires.Reconnect unroutes a wire before it moves its end.
                invoker.ExecuteCommand(new CmdD3DUnrouteDynamic(h.Designer, wire, new IOccBundle[] { bundle }));
                Assert.DoesNotContain(wire, h.Designer.GetSlavedOccs(bundle));
                Assert.False(wire.IsBundledAnywhere);
                invoker.Undo();
                Assert.Contains(wire, h.Designer.GetSlavedOccs(bundle));
            }
        }
    }
}
