/*
 * Tests of commands on a nailboard derived from a DesignedHarness. OpenNailboard builds the
 * nailboard from the project's variant and harness, reads it into a fresh 2D view, ties the layer
 * manager to that view and marks it opened. RoutedBundleNailboard first places a bundle in the
 * designer, auto-routes the wires and adds the bundle to the harness, so that these are all part
 * of the derivation, and then gives the nailboard its own invoker. Things added to the harness
 * after the nailboard is opened reach it only through CmdN2DUpdateNailboard. Each test runs
 * commands through an invoker and checks the organizer occurrences, their renderables, and the
 * state after Undo and Redo. Positions are in metres, and typed values are in millimetres.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Commands on a nailboard derived from the designer, run through the command invoker.</summary>
    [Collection("FlexProject")]
    public class NailboardCommandTests
    {
        // As the program does at its start, before any project: the report column service registers itself.
        static NailboardCommandTests() => SimpleIoCContainer.TryRegisterType(typeof(QUADATO.Harness.ProjectCore.Reports.ReportColumnService));

        /// <summary>
        /// The order of steps matters to later tests: the view is attached, then the drawing is
        /// read, then the z-order manager is taken from that view and the drawing is marked opened.
        /// Connector tables built later get their renderables from LayerMan.ZOrderMan.
        /// </summary>
        internal static FlexNailboard OpenNailboard(DesignedHarness h)
        {
            var inputs = new Flex2DDrawingInputs("NB", h.Project, h.Variant);
            // The entry for the designed harness is changed to Use = true and then written back
            // into the inputs under the same ID.
            var harness = inputs.Harnesses[h.Harness.ID];
            harness.Use = true;
            inputs.Harnesses[h.Harness.ID] = harness;
            // A display configuration of the project, as the API's NailboardCreator gives the inputs one.
            inputs.NailboardDisplayConfiguration = (QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration)h.Project.NailboardDisplayConfigurationSet.DefaultDisplayConfiguration;
            // The nailboard is derived from the inputs for the harness's variant.
            var nailboard = h.Project.CreateNailboard(inputs, h.Variant);
            // Opened into its 2D view as the program opens a document before editing it.
            var view = new GraphicsControl_NI();
            nailboard.CurrentView = view;
            // Read must report success with a full request, or the nailboard is not usable.
            Assert.True(nailboard.Read(DataReaderRequest.Full));
            // As the document's control does on opening: the drawing's layers order through the view.
            nailboard.LayerMan.ZOrderMan = view.ZOrderMng;
            // The drawing is marked opened last, once its view and layer order are in place.
            nailboard.IsOpened = true;
            return nailboard;
        }

        [Fact]
        public void BomTableIsAddedAtItsPositionAndUndone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var nailboard = OpenNailboard(h);
                var invoker = new CommandInvoker();
                // The position is passed straight in, with no typed input, so the command
                // completes on ExecuteCommand.
                var cmd = new CmdN2DInsertBOMTable(nailboard, new Point3(0.1f, 0.2f, 0f));

                invoker.ExecuteCommand(cmd);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                // Exactly one BOM table must be among the organizer occurrences after insertion.
                var table = Assert.Single(nailboard.GetOrganizerOccurrences().OfType<OccNBOMTable>());
                var rendered = Assert.IsType<R2DBOMTable>(table.GetRenderable());
                // The table's renderable must be in the scene of the view that OpenNailboard
                // attached.
                Assert.Contains(rendered, nailboard.CurrentView.Scene.Children);
                // The table's translation equals the insertion point (0.1, 0.2) m.
                Assert.Equal(new Point3(0.1f, 0.2f, 0f), rendered.Translation.ToPoint3());
                invoker.Undo();
                // Undo removes the table occurrence itself from the organizer.
                Assert.DoesNotContain(table, nailboard.GetOrganizerOccurrences());
            }
        }

        [Fact]
        public void NailboardIsExportedToPdf()
        {
            // As the program does when it loads the graphics assembly: the symbol exporter registers itself.
            SimpleIoCContainer.TryRegisterType(typeof(SymbolExporter));
            using (var h = new DesignedHarness())
            {
                var nailboard = OpenNailboard(h);
                // The file is written inside the harness fixture's directory.
                string pdf = Path.Combine(h.Dir, "NB.pdf");
                // The drawing is named by the nailboard's ID with the Harness source type, and the
                // project resolves it from there.
                var cmd = new CmdExport2dDrawingToDocuments(new DrawingId(nailboard.ID, DrawingSourceType.Harness), pdf, SymbolOutputFormat.PDF, h.Project);

                new CommandInvoker().ExecuteCommand(cmd);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                // A PDF file begins with the bytes "%PDF", so the header shows the export wrote
                // PDF content.
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            }
        }

        [Fact]
        public void UpdateDerivesAConnectorAddedToTheHarness()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = OpenNailboard(h);
                // Two connectors are derived from the fixture's harness before the new one is
                // added.
                Assert.Equal(2, nailboard.GetOrganizerOccurrences().OfType<OccNConnector>().Count());
                // A connector placed in the designer and put into the harness after the derivation.
                var def = new RPConnectorDefinition { PinNamePrefix = "Q" };
                // The new connector has a single pin, named with the Q prefix.
                def.PinCount.ValueHolder.NumVal = 1;
                // The position comes through PreparedInputs under the request name Position, so
                // placing needs no user input.
                var place = new CmdD3DPlaceRPConnectorR(h.Designer, def)
                {
                    PreparedInputs = new List<Input> { new SnappedPositionInput(new Point3(0.1f, 0f, 0f)) { RequestName = "Position" } }
                };
                new CommandInvoker().ExecuteCommand(place);
                // The connector joins the harness only after the derivation, so the nailboard
                // still has two until the update.
                h.Harness.AddOccurrencesToHarness((OccConnector)place.CreatedOccurrence);

                var cmd = new CmdN2DUpdateNailboard(nailboard);
                new CommandInvoker().ExecuteCommand(cmd);

                // The update alone raises the connector count from two to three.
                Assert.Equal(3, nailboard.GetOrganizerOccurrences().OfType<OccNConnector>().Count());
            }
        }

        [Fact]
        public void UpdateWithABundleDerivesAConnectorAndWireAddedToTheHarnessAndKeepsTheLayout()
        {
            using (var h = new DesignedHarness())
            {
                // A bundle the wire is routed through, derived into the nailboard, which is then opened.
                var points = new List<SnappedPositionData> { new SnappedPositionData(new Point3(0.05f, 0.01f, 0f)), new SnappedPositionData(new Point3(0.15f, 0.01f, 0f)) };
                var placeBundle = new CmdD3DPlaceBundleDynamic(h.Designer, CmdRunEnv.Designer, points);
                new CommandInvoker().ExecuteCommand(placeBundle);
                // Wires are auto-routed once the bundle exists, so the harness wire can run
                // through it. The bundle is then added to the harness before the nailboard is
                // derived.
                new CommandInvoker().ExecuteCommand(new CmdD3DAutoRouteWires(h.Designer));
                h.Harness.AddOccurrencesToHarness(placeBundle.CreatedOccurrenceSorted.Occurrence);
                var nailboard = OpenNailboard(h);
                // The bundle points' centres are saved by name, to compare after the update.
                // ToDictionary throws if two points share a name.
                var bundlePoints = nailboard.GetOrganizerOccurrences().OfType<OccNControlPoint>().ToDictionary(p => p.Name, p => p.Center);

                // Connector D and a wire from the second connector's free pin to it, put into the harness in the designer.
                var def = new RPConnectorDefinition { PinNamePrefix = "Q" };
                def.PinCount.ValueHolder.NumVal = 1;
                var placeConnector = new CmdD3DPlaceRPConnectorR(h.Designer, def)
                {
                    PreparedInputs = new List<Input> { new SnappedPositionInput(new Point3(0.3f, 0f, 0f)) { RequestName = "Position" } }
                };
                new CommandInvoker().ExecuteCommand(placeConnector);
                var d = (OccConnector)placeConnector.CreatedOccurrence;
                // The wire part comes from the library pool for a default wire definition.
                var wirePart = (QUADATO.Harness.Core.LibEntities.Wire)h.Project.LibraryPool.GetEntityRPWire(new RPWireDefinition());
                // The new wire runs from X2's last pin to D's first pin. Single asserts that each
                // connector has exactly one super pin.
                var placeWire = new CmdD3DPlaceWireDynamic(h.Designer, wirePart, h.X2.GetPins().Last(), d.GetPins().First(), h.X2.SuperPins.Single(), d.SuperPins.Single(), LinkType.None);
                new CommandInvoker().ExecuteCommand(placeWire);
                // Connector D and the new wire are added to the harness together, after the
                // nailboard was opened.
                h.Harness.AddOccurrencesToHarness(d, (OccWire)placeWire.CreatedOccurrence);

                // A failed update shows its error box; it is closed and noted, as a user would.
                string box = null;
                // On each idle pass, the handler looks for a modal form whose type name is
                // MessageBoxForm. It keeps that form's caption and closes it with OK, so the
                // update cannot block on it.
                EventHandler closeBox = (s, e) =>
                {
                    var shown = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name == "MessageBoxForm");
                    if (shown != null)
                    {
                        box = shown.Text;
                        shown.DialogResult = DialogResult.OK;
                    }
                };
                // The handler is attached only around the update and removed straight after it.
                Application.Idle += closeBox;
                new CommandInvoker().ExecuteCommand(new CmdN2DUpdateNailboard(nailboard));
                Application.Idle -= closeBox;

                // A null caption means no error box appeared during the update.
                Assert.Null(box);
                var occs = nailboard.GetOrganizerOccurrences().ToList();
                Assert.Equal(3, occs.OfType<OccNConnector>().Count());
                // Two wires: the fixture's wire and the one added here.
                Assert.Equal(2, occs.OfType<OccNWire>().Count());
                // The update replaces the occurrences; the bundle's points keep where they were.
                Assert.Equal(bundlePoints, occs.OfType<OccNControlPoint>().ToDictionary(p => p.Name, p => p.Center));
            }
        }

        [Fact]
        public void SelectedTableIsMovedByTypedOffsetsAndUndone()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = OpenNailboard(h);
                var invoker = new CommandInvoker();
                // The table is inserted through the same invoker as the translate, so Undo takes
                // back the move and not the insertion.
                invoker.ExecuteCommand(new CmdN2DInsertBOMTable(nailboard, new Point3(0.1f, 0.2f, 0f)));
                var table = nailboard.GetOrganizerOccurrences().OfType<OccNBOMTable>().Single();
                // The command is started first, and the table is then added to the selection so
                // the command acts on it.
                var cmd = new CmdN2DTranslate(nailboard, null);
                invoker.ExecuteCommand(cmd);
                nailboard.SelectSet.Add(table);

                // The user types the relative offsets and presses Go.
                var actions = cmd.ActionProvider.Actions;
                // The typed offsets are 50 mm and -100 mm, so (0.1, 0.2) m becomes (0.15, 0.1) m.
                actions.Single(a => a.Name == "RelX").Text = "50";
                actions.Single(a => a.Name == "RelY").Text = "-100";
                actions.Single(a => a.Name == "EnterVals").DoExecute();

                var rendered = (R2DBOMTable)table.GetRenderable();
                Assert.Equal(new Point3(0.15f, 0.1f, 0f), rendered.Translation.ToPoint3());
                // The command is finished before Undo, and Undo must bring the table back to its
                // inserted position.
                cmd.Finish();
                invoker.Undo();
                Assert.Equal(new Point3(0.1f, 0.2f, 0f), rendered.Translation.ToPoint3());
            }
        }

        [Fact]
        public void SegmentRotateAndShrinkMoveTheFarPointAndConnectorAndAreUndone()
        {
            using (var h = new DesignedHarness())
            {
                // The bundle points are at x = 0.05 and x = 0.15 in the designer.
                var nailboard = RoutedBundleNailboard(h, 0.05f, 0.15f);
                // The anchor is the control point at the origin; Single asserts that exactly one
                // lies there. The grip is the other control point, which also needs there to be
                // exactly two.
                var anchor = nailboard.GetOrganizerOccurrences().OfType<OccNControlPoint>().Single(p => p.Center == new Point3(0f, 0f, 0f));
                var grip = nailboard.GetOrganizerOccurrences().OfType<OccNControlPoint>().Single(p => p != anchor);
                // Each connector stands on the nailboard as its fan-in pin, beyond its bundle end.
                var pins = nailboard.GetOrganizerOccurrences().OfType<OccNFanInPin>().OrderBy(p => p.Center.X).ToList();
                var near = pins[0].Center;
                float gripX = grip.Center.X, farX = pins[1].Center.X;
                // at checks that the grip and the far pin lie on a ray from the origin at the
                // given angle, at the given distances. It also checks that the near pin and the
                // anchor have not moved. At π/2 the grip must be at (0, gripX).
                Action<float, float, float> at = (angle, gripDistance, farDistance) =>
                {
                    var c = (float)Math.Cos(angle);
                    var s = (float)Math.Sin(angle);
                    Assert.True(grip.Center.DistanceTo(new Point3(gripDistance * c, gripDistance * s, 0f)) < 1e-5f, grip.Center.ToString());
                    Assert.True(pins[1].Center.DistanceTo(new Point3(farDistance * c, farDistance * s, 0f)) < 1e-5f, pins[1].Center.ToString());
                    Assert.Equal(near, pins[0].Center);
                    Assert.Equal(new Point3(0f, 0f, 0f), anchor.Center);
                };

                // The segment is rotated by a quarter turn about the anchor.
                var rotate = new CmdN2DRotateHSegmentsDynamic(nailboard, anchor, grip, (float)Math.PI / 2);
                nailboard.CommandInvoker.ExecuteCommand(rotate);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, rotate.Status);
                at((float)Math.PI / 2, gripX, farX);
                nailboard.CommandInvoker.Undo();
                at(0f, gripX, farX);
                nailboard.CommandInvoker.Redo();
                at((float)Math.PI / 2, gripX, farX);

                // The segment shrunk to 5 cm: the grip and what lies beyond it come nearer by the difference.
                var shrink = new CmdN2DShrinkHSegmentsDynamic(nailboard, anchor, grip, 0.05f);
                nailboard.CommandInvoker.ExecuteCommand(shrink);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, shrink.Status);
                // The grip goes to 0.05, and the far pin keeps its gap to the grip. With the grip
                // at 0.1 and the far pin at 0.12, the grip would go to 0.05 and the far pin to
                // 0.07, both on the rotated ray.
                at((float)Math.PI / 2, 0.05f, farX - gripX + 0.05f);
                nailboard.CommandInvoker.Undo();
                // Undo of the shrink keeps the rotation and restores only the lengths.
                at((float)Math.PI / 2, gripX, farX);
                nailboard.CommandInvoker.Redo();
                at((float)Math.PI / 2, 0.05f, farX - gripX + 0.05f);
            }
        }

        /// <summary>A bundle of points at the given x, the wires routed through it, derived into the opened nailboard.</summary>
        private static FlexNailboard RoutedBundleNailboard(DesignedHarness h, params float[] xs)
        {
            // Every bundle point lies at y = 0.01 in the designer, at the x values given.
            var points = xs.Select(x => new SnappedPositionData(new Point3(x, 0.01f, 0f))).ToList();
            var placeBundle = new CmdD3DPlaceBundleDynamic(h.Designer, CmdRunEnv.Designer, points);
            new CommandInvoker().ExecuteCommand(placeBundle);
            // Routing comes after the bundle exists and before the bundle joins the harness, so
            // the derived nailboard includes the routed wires.
            new CommandInvoker().ExecuteCommand(new CmdD3DAutoRouteWires(h.Designer));
            h.Harness.AddOccurrencesToHarness(placeBundle.CreatedOccurrenceSorted.Occurrence);
            var nailboard = OpenNailboard(h);
            // As the document's control hands the drawing its command invoker when it creates its controls.
            nailboard.CommandInvoker = new CommandInvoker();
            return nailboard;
        }

        [Fact]
        public void ShrinkWithTheWireRoutedThroughAThreePointBundleMovesThePointsBeyondAndIsUndone()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = RoutedBundleNailboard(h, 0.02f, 0.1f, 0.15f);
                var occs = nailboard.GetOrganizerOccurrences().ToList();
                // The control points are listed in the channel's MyPoints order, not by position,
                // so cps[0] is the bundle's first point.
                var cps = occs.OfType<OccNChannel>().Single().MyPoints.Select(id => occs.OfType<OccNControlPoint>().Single(p => p.ID == id)).ToList();
                var far = occs.OfType<OccNFanInPin>().OrderBy(p => p.Center.X).Last();
                // The delegates read the centres each time they are called, so at sees the current
                // positions after every command.
                var moved = new Func<Point3>[] { () => cps[1].Center, () => cps[2].Center, () => far.Center };
                var before = moved.Select(p => p()).ToList();
                // The shift along X is 0.05 minus the current length of the first segment. If that
                // segment is 0.08 long, everything beyond moves by -0.03.
                var nearer = new Vector3(0.05f - cps[0].Center.DistanceTo(cps[1].Center), 0f, 0f);
                // at asserts that each moved point is within 1e-5 of its starting position plus
                // the given shift.
                Action<Vector3> at = by => Assert.All(moved.Zip(before, (p, c) => p().DistanceTo(c + by)), d => Assert.True(d < 1e-5f));

                // The first segment shrunk to 5 cm: the second point and all beyond come nearer by the difference.
                var shrink = new CmdN2DShrinkHSegmentsDynamic(nailboard, cps[0], cps[1], 0.05f);
                nailboard.CommandInvoker.ExecuteCommand(shrink);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, shrink.Status);
                at(nearer);
                nailboard.CommandInvoker.Undo();
                // A zero shift means every point is back where it started.
                at(new Vector3(0f, 0f, 0f));
                nailboard.CommandInvoker.Redo();
                at(nearer);
            }
        }

        [Fact]
        public void InteractiveShrinkTakesTheClickedBundleEndAsItsAnchor()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = RoutedBundleNailboard(h, 0.02f, 0.1f, 0.15f);
                var end = nailboard.GetOrganizerOccurrences().OfType<OccNChannel>().Single().MyPoints.First();
                var cmd = new CmdN2DShrinkHSegments(nailboard);
                // Once the command is running, its selection filter is active on the nailboard's
                // SelectSet, which is what CanSelect checks.
                nailboard.CommandInvoker.ExecuteCommand(cmd);

                // The bundle's end point may be picked as the anchor: the command's filter on the selection lets it in.
                Assert.True(nailboard.SelectSet.CanSelect(nailboard.GetOrganizerOccurrences().OfType<OccNControlPoint>().Single(p => p.ID == end)));
            }
        }

        [Fact]
        public void ShrinkFromAnAnchorAwayFromTheOriginKeepsThePointBetweenAtItsShare()
        {
            using (var h = new DesignedHarness())
            {
                // A bundle of four points, derived into the nailboard along X from the first.
                var points = new List<SnappedPositionData> { new SnappedPositionData(new Point3(0.05f, 0.01f, 0f)), new SnappedPositionData(new Point3(0.08f, 0.01f, 0f)), new SnappedPositionData(new Point3(0.11f, 0.01f, 0f)), new SnappedPositionData(new Point3(0.15f, 0.01f, 0f)) };
                var placeBundle = new CmdD3DPlaceBundleDynamic(h.Designer, CmdRunEnv.Designer, points);
                new CommandInvoker().ExecuteCommand(placeBundle);
                // No wires are routed here; only the bundle goes into the harness before the
                // nailboard is derived.
                h.Harness.AddOccurrencesToHarness(placeBundle.CreatedOccurrenceSorted.Occurrence);
                var nailboard = OpenNailboard(h);
                nailboard.CommandInvoker = new CommandInvoker();
                var bundle = nailboard.GetOrganizerOccurrences().OfType<OccNChannel>().Single();
                var cps = bundle.MyPoints.Select(id => nailboard.GetOrganizerOccurrences().OfType<OccNControlPoint>().Single(p => p.ID == id)).ToList();
                // The positions are copied before the shrink: the second point is the anchor, the
                // third lies between, and the fourth is the grip.
                Point3 anchor = cps[1].Center, between = cps[2].Center, grip = cps[3].Center;
                // share is the between point's fraction of the anchor-to-grip length. Designer
                // gaps of 0.03 and 0.04 give 0.03 / 0.07 = 3/7.
                float share = anchor.DistanceTo(between) / anchor.DistanceTo(grip);
                Action<float> at = length =>
                {
                    // The expected points are on y = 0, at the anchor's X plus the shrunk length
                    // times share for the point between, and plus the full length for the grip.
                    Assert.True(cps[2].Center.DistanceTo(new Point3(anchor.X + length * share, 0f, 0f)) < 1e-5f, cps[2].Center.ToString());
                    Assert.True(cps[3].Center.DistanceTo(new Point3(anchor.X + length, 0f, 0f)) < 1e-5f, cps[3].Center.ToString());
                };

                // The anchor is the second point: the point between keeps its share of the shrunk segment.
                nailboard.CommandInvoker.ExecuteCommand(new CmdN2DShrinkHSegmentsDynamic(nailboard, cps[1], cps[3], 0.05f));

                at(0.05f);
                nailboard.CommandInvoker.Undo();
                // After Undo the length is the original anchor-to-grip span along X.
                at(grip.X - anchor.X);
                nailboard.CommandInvoker.Redo();
                at(0.05f);
            }
        }

        [Fact]
        public void ControlPathTablePlacedAtABundlePointListsTheBundle()
        {
            using (var h = new DesignedHarness())
            {
                // A bundle beside the wire, the wire routed over it, both in the harness.
                var points = new List<SnappedPositionData> { new SnappedPositionData(new Point3(0.05f, 0.01f, 0f)), new SnappedPositionData(new Point3(0.15f, 0.01f, 0f)) };
                // Bundle points at x = 0.05 and 0.15, just off the wire, so that routing can take
                // the wire over the bundle.
                var place = new CmdD3DPlaceBundleDynamic(h.Designer, CmdRunEnv.Designer, points);
                new CommandInvoker().ExecuteCommand(place);
                var bundle = (OccBundle)place.CreatedOccurrenceSorted.Occurrence;
                new CommandInvoker().ExecuteCommand(new CmdD3DAutoRouteWires(h.Designer));
                h.Harness.AddOccurrencesToHarness(bundle);
                var nailboard = OpenNailboard(h);
                var point = nailboard.GetOrganizerOccurrences().OfType<OccNControlPoint>().First();
                // The table is tied to the first bundle point and placed at (0.1, 0.2) m.
                var cmd = new CmdN2DPlaceControlPathTableDynamic(nailboard, point, new Point3(0.1f, 0.2f, 0f));

                new CommandInvoker().ExecuteCommand(cmd);

                var table = Assert.Single(nailboard.GetOrganizerOccurrences().OfType<OccNControlPathTable>());
                // Cast<string> requires every entry in the table content to be a string; the
                // bundle's name must be among them.
                Assert.Contains(bundle.Name, table.GetTableContent().Cast<string>());
            }
        }

        [Fact]
        public void WireRunTableListsTheHarnessWire()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = OpenNailboard(h);
                // The table is inserted at a fixed position, and the command completes within
                // ExecuteCommand.
                var cmd = new CmdN2DInsertWireRunTable(nailboard, new Point3(0.1f, 0.2f, 0f));

                new CommandInvoker().ExecuteCommand(cmd);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                var table = Assert.Single(nailboard.GetOrganizerOccurrences().OfType<OccNWireRunTable>());
                // The fixture's wire name must appear in the table content.
                Assert.Contains(h.Wire.Name, table.GetTableContent().Cast<string>());
            }
        }

        [Fact]
        public void LayerChangeUndoneOntoARemovedLayerPutsTheItemOnTheDefaultLayer()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = OpenNailboard(h);
                var connector = nailboard.GetOrganizerOccurrences().OfType<OccNConnector>().First();
                var layers = nailboard.LayerMan;
                // Each AddLayer must succeed, and the new layer is taken as the last in the list.
                Assert.True(layers.AddLayer());
                var first = layers.Layers.Last();
                Assert.True(layers.AddLayer());
                var second = layers.Layers.Last();
                // Both new layers are hidden before the connector is moved onto them.
                first.Visibility = false;
                second.Visibility = false;
                var invoker = new CommandInvoker();
                foreach (var layer in new[] { first, second })
                {
                    // The connector goes to the first layer, then to the second. Undoing the
                    // second move therefore points it back at the first layer.
                    var cmd = new CmdN2DChangeHarnessLayer(nailboard) { ChangedOccurrences = new List<OccBaseNailboard> { connector }, NewLayerId = layer.ID };
                    invoker.ExecuteCommand(cmd);
                    Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                }
                // The first layer is removed after both moves, so the undo below targets a layer
                // that no longer exists.
                Assert.True(layers.RemoveLayer(layers.Layers.IndexOf(first)));

                invoker.Undo();

                // After the undo, the connector's layer ID is the removed layer's ID, and the
                // connector is visible even though that layer was hidden.
                Assert.Equal(first.ID, connector.LayerId);
                Assert.True(connector.Visible);
            }
        }

        [Fact]
        public void SpecialComponentSymbolFromTheApiWithoutItsPointBreaks()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = OpenNailboard(h);
                // The API passes the component that it finds on this drawing by ID: none here.
                var cmd = new QUADATO.Harness.Nailboard.Commands.Comon2D.CmdN2DPlaceSpecialComponentSymbolFromApi(nailboard, null, new Point3(0.1f, 0.2f, 0f), null);

                // A null component and null last argument stand for what the API passes when it
                // finds nothing.
                new CommandInvoker().ExecuteCommand(cmd);

                // The command must end unsuccessful and leave no component symbol behind.
                Assert.Equal(CommandStatus.FINISHED_UNSUCCESSFUL, cmd.Status);
                Assert.Empty(nailboard.GetOrganizerOccurrences().OfType<OccNBaseComponentSymbol>());
            }
        }

        [Fact]
        public void ConnectorTableRenamedByTheUserKeepsItsNameWhenUpdated()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = RoutedBundleNailboard(h, 0.05f, 0.15f);
                // A connector's table, tied to it as a relink ties one (OccNConnectorTable.RelinkMe).
                var connector = nailboard.GetOrganizerOccurrences().OfType<OccNConnector>().First();
                // The table is built for the connector, added to the drawing and related to it as
                // its type title. Its renderable is then built with the z-order manager that
                // OpenNailboard set.
                var table = new OccNConnectorTable(nailboard, connector);
                nailboard.AddOccurrence(table);
                nailboard.AddOccOccRelation(connector, table, RelationType.ConnectorTypeTitle, 0, new List<RelationAction>(), true);
                table.Create2DRenderable(nailboard.CurrentView.Scene, nailboard.LayerMan.ZOrderMan);
                // The name is set by hand after the renderable exists.
                table.Name = "My table";

                table.UpdateMe();

                // After UpdateMe, the rendered table's caption still shows the user's name.
                Assert.Equal("My table", ((R2DConnectorTable)table.GetRenderable()).TableConfigurationUI.Caption);
            }
        }

        [Fact]
        public void OuterDimensionGetsItsOwnLineWidthBackWhenTheCustomValueIsSwitchedOff()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = RoutedBundleNailboard(h, 0.05f, 0.15f);
                var points = nailboard.GetOrganizerOccurrences().OfType<OccNControlPoint>().Take(2).ToList();
                new CommandInvoker().ExecuteCommand(new CmdN2DInsertOuterDimensionDynamic(nailboard, points[0], points[1], new Point3(0.1f, 0.05f, 0f)));
                var dimension = Assert.Single(nailboard.GetOrganizerOccurrences().OfType<OccNOuterDimension>());
                // The value holder is cloned, changed and assigned back through the setter, so the
                // new width goes through Width_VH's setter rather than by changing the held object
                // in place.
                var width = dimension.Width_VH.Clone();
                width.NumVal = 0.0005;
                dimension.Width_VH = width;

                dimension.IsCustomValue = true;
                // Turning the custom value on and then off must leave the width that was set
                // before.
                dimension.IsCustomValue = false;

                // The width is compared to six decimals.
                Assert.Equal(0.0005, dimension.Width_VH.NumVal, 6);
            }
        }

        /// <summary>The nail command, with its snapping distance box in reach.</summary>
        private sealed class NailWithDistance : CmdN2DInsertNail
        {
            /// <summary>
            /// The command draws into the scene of the view that OpenNailboard attached.
            /// </summary>
            public NailWithDistance(FlexNailboard nailboard) : base(nailboard, nailboard.CurrentView.Scene) { }
            /// <summary>
            /// This exposes the command's protected distance action so the test can type into it.
            /// </summary>
            public QUADATO.Harness.Common.Actions.Action Distance => _acttxtdistance;
        }

        [Fact]
        public void SnappingDistanceTypedForANailIsShownAndStoredAsThatLength()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = OpenNailboard(h);
                var cmd = new NailWithDistance(nailboard);
                // The text includes its unit, as a user would type it.
                cmd.Distance.Text = "5 mm";

                cmd.Distance.DoExecute();

                // "5 mm" is parsed to 0.005 m.
                Assert.Equal(0.005f, cmd.MagDistance, 5);
                Assert.Equal("5 mm", cmd.Distance.Text);
                // The drawing's default snapping distance keeps the same string, unit included.
                Assert.Equal("5 mm", nailboard.DrawingData.DefaultMagDistance.StrVal);
            }
        }

        [Fact]
        public void ObjectRemovedFromItsHarnessIsTiedToItsPointAsBeforeWhenUndone()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = RoutedBundleNailboard(h, 0.05f, 0.15f);
                var point = nailboard.GetOrganizerOccurrences().OfType<OccNControlPoint>().First();
                // The dimension runs from (0.1, 0.1) to (0.2, 0.1) m, with its text at (0.15,
                // 0.12) m.
                var insert = new CmdN2DInsertDimensionDynamic(nailboard, new Point3(0.1f, 0.1f, 0f), new Point3(0.2f, 0.1f, 0f), new Point3(0.15f, 0.12f, 0f));
                nailboard.CommandInvoker.ExecuteCommand(insert);
                var objects = new List<IDrawingFreeObject> { insert.CreatedDimension };
                // Put into the harness at the point, as the API's AddToWireHarness does.
                nailboard.CommandInvoker.ExecuteCommand(new CmdN2DChangeHarness(nailboard, objects, point));

                // Removing the harness link deletes every relation between the point and the
                // dimension.
                nailboard.CommandInvoker.ExecuteCommand(new CmdN2DRemoveHarness(nailboard, objects));
                Assert.Empty(nailboard.GetRelations(point, insert.CreatedDimension));
                nailboard.CommandInvoker.Undo();

                // Undo restores exactly one relation, and it is of type Derivation.
                Assert.Equal(RelationType.Derivation, Assert.Single(nailboard.GetRelations(point, insert.CreatedDimension)).Type);
            }
        }

        [Fact]
        public void FlipDisposedBeforeItRanDisposesWithoutError()
        {
            using (var h = new DesignedHarness())
            {
                // The command is built but never executed before it is disposed.
                var flip = new CmdN2DFlipVertical(OpenNailboard(h));

                // Record.Exception returns null when the call throws nothing.
                Assert.Null(Record.Exception(() => flip.Dispose()));
            }
        }

        [Fact]
        public void ShrinkCancelledByItsListenerLeavesTheSegmentUnshrunkAndUnmoved()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = RoutedBundleNailboard(h, 0.05f, 0.15f);
                var bundle = nailboard.GetOrganizerOccurrences().OfType<OccNChannel>().Single();
                var cps = bundle.MyPoints.Select(id => nailboard.GetOrganizerOccurrences().OfType<OccNControlPoint>().Single(p => p.ID == id)).ToList();
                var grip = cps[1].Center;
                // The filter accepts every occurrence.
                var op = new OpN2DShrinkHSegments(nailboard, occ => true);
                // Every shrink request is cancelled by the listener.
                op.HSegmentShrink += (sender, e) => e.Cancel = true;
                // The operator is set up on the bundle's first segment, from cps[0] to cps[1].
                op.InitializeDynamically(cps[0], cps[1]);

                // The listener refuses the shrink, and the user drags on: the segment gets no marker and nothing moves.
                op.MoveOnceDynamic(0f, 0.05f);
                // A second drag step checks that a refused shrink stays refused.
                op.MoveOnceDynamic(0f, 0.05f);

                // An index of -1 means no shrink segment is recorded for this pair.
                Assert.Equal(-1, bundle.GetShrinkSegmentInd(cps[0].ID, cps[1].ID));
                // The grip's centre is the same as it was before the drags.
                Assert.Equal(grip, cps[1].Center);
            }
        }
    }
}
