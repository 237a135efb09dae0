// A bundle segment shrunk through the API's nailboard (018 Nailboard.ShrinkBundle) on a nailboard opened
// in its view, the wire routed through a bundle of three points.
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    public class NailboardShrinkTests
    {
        /// <summary>
        /// Registers ReportColumnService with the IoC container before the first test of the class
        /// runs.
        /// </summary>
        static NailboardShrinkTests() => SimpleIoCContainer.TryRegisterType(typeof(QUADATO.Harness.ProjectCore.Reports.ReportColumnService));

        [Fact]
        public void BundleShrunkThroughTheApiMovesTheGripAndWhatLiesBeyond()
        {
            HpdApiInitTests.ProgramApi();
            using (var h = new DesignedHarness())
            {
                // The bundle runs through three snapped points at X 0.02, 0.1 and 0.15, all at Y
                // 0.01; placing and auto-routing each run through their own command invoker.
                var points = new[] { 0.02f, 0.1f, 0.15f }.Select(x => new SnappedPositionData(new Point3(x, 0.01f, 0f))).ToList();
                var placeBundle = new CmdD3DPlaceBundleDynamic(h.Designer, CmdRunEnv.Designer, points);
                new CommandInvoker().ExecuteCommand(placeBundle);
                new CommandInvoker().ExecuteCommand(new CmdD3DAutoRouteWires(h.Designer));
                // The placed bundle is added to the harness so that the nailboard derived from it
                // contains the bundle's channel.
                h.Harness.AddOccurrencesToHarness(placeBundle.CreatedOccurrenceSorted.Occurrence);
                var nailboard = OpenNailboard(h);
                var occs = nailboard.GetOrganizerOccurrences().ToList();
                // Control points are taken in the order of the channel's MyPoints list, so the
                // first two bound the first segment; the far fan-in pin is the one with the
                // greatest X.
                var cps = occs.OfType<OccNChannel>().Single().MyPoints.Select(id => occs.OfType<OccNControlPoint>().Single(p => p.ID == id)).ToList();
                var far = occs.OfType<OccNFanInPin>().OrderBy(p => p.Center.X).Last();
                // nearer is how much the first segment loses when shrunk to 0.05; with the points
                // 0.08 apart it would be 0.03. cp3 and farX keep the X positions from before the
                // shrink.
                float nearer = cps[0].Center.DistanceTo(cps[1].Center) - 0.05f, cp3 = cps[2].Center.X, farX = far.Center.X;
                var api = new QUADATO.Harness.API.Projects.Documents.Nailboard(nailboard.ID);

                // 50 mm equals 0.05 in the metre coordinates the asserts use.
                var gap = api.ShrinkBundle((BaseNbControlPoint)api.OccFactory.GetApiOccurrence(cps[0]), (BaseNbControlPoint)api.OccFactory.GetApiOccurrence(cps[1]), new LengthProperty(50.0, Unit.Millimeter));

                Assert.NotNull(gap);
                // After the shrink the second point sits at X 0.05, and the third point and the
                // far pin have moved left by nearer, compared to five decimal places.
                Assert.Equal(0.05f, cps[1].Center.X, 5);
                Assert.Equal(cp3 - nearer, cps[2].Center.X, 5);
                Assert.Equal(farX - nearer, far.Center.X, 5);
            }
        }

        // The nailboard derived from the harness and opened into its 2D view with its command invoker.
        internal static FlexNailboard OpenNailboard(DesignedHarness h)
        {
            var inputs = new Flex2DDrawingInputs("NB", h.Project, h.Variant);
            // The harness entry is flagged for use and stored back so the inputs hold the changed
            // entry; the project's default nailboard display configuration is used.
            var harness = inputs.Harnesses[h.Harness.ID];
            harness.Use = true;
            inputs.Harnesses[h.Harness.ID] = harness;
            inputs.NailboardDisplayConfiguration = (NailboardDisplayConfiguration)h.Project.NailboardDisplayConfigurationSet.DefaultDisplayConfiguration;
            var nailboard = h.Project.CreateNailboard(inputs, h.Variant);
            // A GraphicsControl_NI view serves as the nailboard's view; the read must succeed
            // before the z-order manager, open flag and command invoker are set.
            var view = new GraphicsControl_NI();
            nailboard.CurrentView = view;
            Assert.True(nailboard.Read(DataReaderRequest.Full));
            nailboard.LayerMan.ZOrderMan = view.ZOrderMng;
            nailboard.IsOpened = true;
            nailboard.CommandInvoker = new CommandInvoker();
            return nailboard;
        }
    }
}
