/*
 * Tests commands built through the IoC container that this class fills with every type of the
 * command assembly, each run through a CommandInvoker on a DesignedHarness. Bundles are placed
 * with a shared helper. A middle point converted to an end point is read back as a non-oriented
 * control point after the designer is written and reopened. A routed wire made latent leaves its
 * bundle until undo. Deleting a BOM table on a nailboard removes its decoration set as well.
 */
using System;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>
    /// Jobs that occurrences hand back as dynamic commands (020 DynamicCommands), built by this
    /// assembly's command factory.
    /// </summary>
    [Collection("FlexProject")]
    public class DynamicCommandTests
    {
        // As the program does when it loads the assembly: its command factory registers itself.
        static DynamicCommandTests()
        {
            // The static constructor runs once, before the first test, so the container holds
            // every type of the command assembly, found through CmdDeleteOcc, whenever a test
            // starts.
            foreach (Type t in typeof(Commands.CommonOcc.CmdDeleteOcc).Assembly.GetTypes())
                SimpleIoCContainer.TryRegisterType(t);
        }

        /// <summary>
        /// Each point is wrapped as snapped position data, and the bundle is read back from the
        /// command's created occurrence, so the command must already have run when the cast is
        /// made.
        /// </summary>
        private static OccBundle PlaceBundle(DesignedHarness h, CommandInvoker invoker, params Point3[] at)
        {
            var place = new CmdD3DPlaceBundleDynamic(h.Designer, CmdRunEnv.Designer, at.Select(p => new SnappedPositionData(p)).ToList());
            invoker.ExecuteCommand(place);
            return (OccBundle)place.CreatedOccurrenceSorted.Occurrence;
        }

        [Fact]
        public void BundleMiddlePointOfAnotherKindIsConvertedBackWhenTheDesignerIsRead()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var bundle = PlaceBundle(h, new CommandInvoker(), new Point3(0.05f, 0.01f, 0f), new Point3(0.1f, 0.03f, 0f), new Point3(0.15f, 0.01f, 0f));
                // With three placed points, index 1 of the first cylinder's points, ends included,
                // is the middle point, known only by its name.
                string middle = bundle.Indexer.GetPointsOfCyl(bundle.Indexer.GetCylinders().First(), true)[1];
                // The point is found again by name through SelfControler because conversion
                // changes its occurrence type.
                new CommandInvoker().ExecuteCommand(new CmdD3DConvertPoint<OccEndPoint, R3DEndPoint>(h.Designer, middle, true, false));
                Assert.IsType<OccEndPoint>(SelfControler<BaseOccurrence>.FindInstance(middle));

                // Writing and reopening reads the designer from its stored form, and that reading
                // turns the end point back into a non-oriented control point.
                h.WriteAndReopenDesigner();

                Assert.IsType<OccNonOrientedControlPoint>(SelfControler<BaseOccurrence>.FindInstance(middle));
            }
        }

        [Fact]
        public void RoutedWireMadeLatentLeavesItsBundleAndUndoPutsItBack()
        {
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                var bundle = PlaceBundle(h, invoker, new Point3(0.05f, 0.01f, 0f), new Point3(0.15f, 0.01f, 0f));
                // Auto-routing is what puts the wire among the bundle's slaved occurrences;
                // without it the first assertion would fail.
                invoker.ExecuteCommand(new CmdD3DAutoRouteWires(h.Designer));
                Assert.Contains(h.Wire, h.Designer.GetSlavedOccs(bundle));

                invoker.ExecuteCommand(new CmdD3DLatentWireDeactivateDynamic(h.Designer, h.Wire));

                Assert.DoesNotContain(h.Wire, h.Designer.GetSlavedOccs(bundle));
                invoker.Undo();
                Assert.Contains(h.Wire, h.Designer.GetSlavedOccs(bundle));
            }
        }

        [Fact]
        public void DecorationSetIsDeletedWithItsTable()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var nailboard = NailboardCommandTests.OpenNailboard(h);
                var invoker = new CommandInvoker();
                invoker.ExecuteCommand(new CmdN2DInsertBOMTable(nailboard, new Point3(0.1f, 0.2f, 0f)));
                var table = nailboard.GetOrganizerOccurrences().OfType<OccNBOMTable>().Single();
                // EnsureDecorationOcc makes the table's decoration set exist before it is read, so
                // the set can be checked in the organizer.
                table.EnsureDecorationOcc();
                var set = table.DecorationOccurrence;
                Assert.Contains(set, nailboard.GetOrganizerOccurrences());

                // Only the table is deleted; the set's removal has to come from the table's
                // deletion.
                invoker.ExecuteCommand(new Commands.CommonOcc.CmdDeleteOcc(nailboard, table));

                Assert.DoesNotContain(set, nailboard.GetOrganizerOccurrences());
            }
        }
    }
}
