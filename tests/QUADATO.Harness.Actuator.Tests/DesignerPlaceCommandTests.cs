/*
 * Each test builds a DesignedHarness with connectors X1 and X2 and the wire h.Wire, runs placement
 * or constraint commands through a CommandInvoker, and checks the organizer's occurrences. The
 * cases are a placed connector with a wire to it; a splice that replaces h.Wire with two wires; a
 * constraint that blocks the swapped one; a wire end that takes over a pin's terminal; and an end
 * point whose other constraint is replaced when it is locked to its connector. Undo always
 * reverses the last executed command first.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Constraints;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Placing a connector and a wire in a designer through the command invoker, with undo and redo.</summary>
    [Collection("FlexProject")]
    public class DesignerPlaceCommandTests
    {
        [Fact]
        public void ConnectorAndWireArePlacedUndoneAndRedone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                // One pin is enough, since the wire below ends on x3's first pin.
                var def = new RPConnectorDefinition { PinNamePrefix = "Q" };
                def.PinCount.ValueHolder.NumVal = 1;
                // The position the user picks, as the place command's recorded input.
                var placeConnector = new CmdD3DPlaceRPConnectorR(h.Designer, def)
                {
                    PreparedInputs = new List<Input> { new SnappedPositionInput(new Point3(0.1f, 0f, 0f)) { RequestName = "Position" } }
                };
                // The command takes its position from PreparedInputs, and CreatedOccurrence holds
                // the new connector afterwards.
                invoker.ExecuteCommand(placeConnector);
                var x3 = (OccConnector)placeConnector.CreatedOccurrence;
                Assert.Contains(x3, h.Designer.GetOrganizerOccurrences());

                // A wire from the free pin of X1 (at the origin) to the new connector's pin, through their
                // super pins: it ends where the place command took the connector's pin, 100 mm away.
                var from = h.X1.GetPins().Last();
                var to = x3.GetPins().First();
                var wirePart = (Wire)h.Project.LibraryPool.GetEntityRPWire(new RPWireDefinition());
                // The last two arguments are the single super pins of X1 and x3, through which the
                // wire runs.
                var placeWire = new CmdD3DPlaceWireDynamic(h.Designer, wirePart, from, to, h.X1.SuperPins.Single(), x3.SuperPins.Single(), LinkType.None);
                invoker.ExecuteCommand(placeWire);
                var wire = (OccWire)placeWire.CreatedOccurrence;
                Assert.Contains(wire, h.Designer.GetOrganizerOccurrences());
                // With X1's pin at the origin and the new pin at x = 0.1, the straight run alone
                // is 0.1, so the wire must be at least that long and under 0.11.
                Assert.InRange(wire.ComputeFullLength(), 0.1f, 0.11f);

                // Undo goes newest first: the wire leaves before the connector. The two redos
                // restore them in their original order, connector first, so the wire's pin exists
                // again.
                invoker.Undo();
                Assert.DoesNotContain(wire, h.Designer.GetOrganizerOccurrences());
                invoker.Undo();
                Assert.DoesNotContain(x3, h.Designer.GetOrganizerOccurrences());
                invoker.Redo();
                invoker.Redo();
                Assert.Contains(x3, h.Designer.GetOrganizerOccurrences());
                Assert.Contains(wire, h.Designer.GetOrganizerOccurrences());
            }
        }

        [Fact]
        public void SpliceOnTheWireSplitsItIntoTwoWiresEndingAtTheSpliceAndIsUndone()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                // On the wire's segment between its two ends, halfway (as the API places a splice on a wire host).
                var cyl = h.Wire.GetAllResponsibleRenderables().OfType<R3DPolycylinderBendChecking>().First();
                var place = new CmdD3DPlaceRPSplice(h.Designer, new RPSpliceDefinition()) { ShowLinkedPartsDialog = false };
                place.SetControlPath(h.Wire, cyl, 1);
                // The position is given separately from the control path, with the three rotation
                // arguments left null.
                place.SetPosRot(new Vector3(0.1f, 0f, 0f), null, null, null);
                invoker.ExecuteCommand(place);
                var splice = (OccSpecialComponentBase)place.CreatedOccurrence;
                // The original wire must leave the organizer. Exactly two wires are returned for
                // the splice, and each has the splice as one of its outer points.
                Assert.DoesNotContain(h.Wire, h.Designer.GetOrganizerOccurrences());
                var halves = h.Designer.GetMasterOccsIs<OccWire, OccWire>(splice).ToList();
                Assert.Equal(2, halves.Count);
                Assert.All(halves, w => Assert.Contains(splice, new[] { w.OuterPoint1, w.OuterPoint2 }));

                // Undo restores h.Wire and removes both the splice and the first half; the second
                // half is not checked.
                invoker.Undo();
                Assert.Contains(h.Wire, h.Designer.GetOrganizerOccurrences());
                Assert.DoesNotContain(splice, h.Designer.GetOrganizerOccurrences());
                Assert.DoesNotContain(halves[0], h.Designer.GetOrganizerOccurrences());
            }
        }

        [Fact]
        public void ConstraintIsNotTiedBackTheOtherWay()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                // X1 constrains X2, as the constraint command leaves it; X2 may then not constrain X1 (a cycle).
                new CommandInvoker().ExecuteCommand(new CmdD3DCreateConstraint(h.Designer, h.X1, new[] { h.X2 }));
                Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<BaseOccConstraint>());
                // The static check is asked with the arguments swapped relative to the command
                // above and must refuse.
                Assert.False(BaseOccConstraint.CanCreateConstraint(h.X2, h.X1));
            }
        }

        [Fact]
        public void UndoingAWirePlacedOnAPinWithItsTerminalPutsTheTerminalBackOnThePin()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                // X2's free pin carries a wire terminal, and its connector asks for the terminal on the pin.
                h.X2.TerminalOnPinRequired = true;
                var pin = h.X2.GetPins().Last();
                // The terminal is added to the designer and linked to the pin as a linked part
                // before the wire is placed.
                var terminal = new OccWireTerminal(h.Designer, null, 0);
                h.Designer.AddOccurrence(terminal);
                RelationsContructor.CreateLinkedPartRelation(h.Designer, terminal, (QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence)pin);
                var wirePart = (Wire)h.Project.LibraryPool.GetEntityRPWire(new RPWireDefinition());
                // The wire runs from X1's last pin to the pin that carries the terminal.
                var placeWire = new CmdD3DPlaceWireDynamic(h.Designer, wirePart, h.X1.GetPins().Last(), pin, h.X1.SuperPins.Single(), h.X2.SuperPins.Single(), LinkType.None);
                invoker.ExecuteCommand(placeWire);
                // The wire's end takes the terminal over from the pin.
                Assert.Null(pin.GetTerminalOnPin());

                invoker.Undo();
                // Undo must give the pin back this same terminal object, not just any terminal.
                Assert.Same(terminal, pin.GetTerminalOnPin());
            }
        }

        [Fact]
        public void EndPointLockedToItsConnectorGetsItsOtherConstraintBackOnUndo()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                // A bundle the wire is routed through: its first point is an end point next to X1.
                var points = new[] { new Point3(0.05f, 0.01f, 0f), new Point3(0.15f, 0.01f, 0f) }.Select(p => new QUADATO.Harness.Actuator.DataRequests.SnappedPositionData(p)).ToList();
                var place = new CmdD3DPlaceBundleDynamic(h.Designer, QUADATO.Harness.Core.CmdRunEnv.Designer, points);
                invoker.ExecuteCommand(place);
                // Auto-routing runs after the bundle exists, and the end point is read from the
                // routed wire's control points.
                invoker.ExecuteCommand(new QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3DAutoRouteWires(h.Designer));
                // The first OccEndPoint found among the wire's control points is taken; the
                // assertion confirms X1 is its connector with most wires.
                var ep = h.Wire.GetAllControlPoints().Select(id => h.Designer.GetOccurrenceByID(id)).OfType<OccEndPoint>().First();
                Assert.Same(h.X1, ep.GetConnectorWithMostWires());
                // A constraint from X2 on the end point is the one the lock must replace.
                invoker.ExecuteCommand(new CmdD3DCreateConstraint(h.Designer, h.X2, new[] { ep }));
                var toX2 = Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<BaseOccConstraint>());

                invoker.ExecuteCommand(new CmdD3DLockEndPointsToConnector(h.Designer, new[] { ep }));
                // After locking, exactly one constraint remains, and X1 is now its master.
                Assert.Same(h.X1, Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<BaseOccConstraint>()).ConstraintMaster);
                invoker.Undo();

                // Undo must restore the very X2 constraint object and leave it as the only
                // constraint.
                Assert.Same(toX2, Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<BaseOccConstraint>()));
            }
        }
    }
}
