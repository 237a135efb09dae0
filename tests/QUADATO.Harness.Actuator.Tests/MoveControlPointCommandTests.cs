/*
 * Tests that moving a bundle's control point along the bundle can reorder its points, and that
 * undo restores the order. A DesignedHarness supplies the project and designer. One invoker both
 * runs the commands and is handed to the designer. The bundle is placed with five points, and the
 * order that GetControlPoints gives for its first bend-checking polycylinder is kept as a list.
 * The move command then gets its inputs through PreparedInputs, with no user steps. The test
 * checks that the order changes, that Undo restores it, and that it is restored again after a Redo
 * and a second Undo.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>A control point moved to a distance along its path through the command invoker, undone and redone.</summary>
    [Collection("FlexProject")]
    public class MoveControlPointCommandTests
    {
        [Fact]
        public void PointMovedPastOthersAlongABundleGoesBackInOrderOnUndo()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                // The designer is given the same invoker that runs the commands, so it works with
                // the same undo history the test uses.
                h.Designer.CommandInvoker = invoker;
                // A straight bundle through five points 100 mm apart.
                var points = new[] { 0f, 0.1f, 0.2f, 0.3f, 0.4f }.Select(x => new SnappedPositionData(new Point3(x, 0.1f, 0f))).ToList();
                var place = new CmdD3DPlaceBundleDynamic(h.Designer, CmdRunEnv.Designer, points);
                invoker.ExecuteCommand(place);
                // The bundle is read from the place command's CreatedOccurrenceSorted once that
                // command has run.
                var bundle = (OccBundle)place.CreatedOccurrenceSorted.Occurrence;
                // The first polycylinder's ID is the key that every GetControlPoints call below
                // uses.
                var cyl = bundle.GetAllResponsibleRenderables().OfType<R3DPolycylinderBendChecking>().First();
                // ToList takes a snapshot of the order, so later comparisons see the order as it
                // was before the move.
                var order = bundle.GetControlPoints(cyl.ID).ToList();

                // The fourth point, measured from the first, moved to 50 mm: past the two between them.
                var move = new CmdD3DMoveControlPointToOffsetR(h.Designer)
                {
                    PreparedInputs = new List<Input>
                    {
                        new BaseOccurrence[] { order[0] }.GetOccsInput("Occurrence"),
                        new BaseOccurrence[] { order[3] }.GetOccsInput("Occurrence"),
                        new BaseOccurrence[] { bundle }.GetOccsInput("Occurrence"),
                        new DistanceInput(0.05f) { RequestName = "DimennsionDistance" },
                    }
                };
                // The inputs, in order, are the point measured from (order[0]), the point moved
                // (order[3]), the bundle, and a distance of 0.05 m. The request name is used
                // exactly as written.
                invoker.ExecuteCommand(move);
                // Point 3 starts at 0.3 m, and 0.05 m lies between points 0 and 1. Moving it there
                // carries it past points 1 and 2, so the sequence must differ.
                Assert.NotEqual(order, bundle.GetControlPoints(cyl.ID));

                invoker.Undo();
                // Assert.Equal compares the two sequences element by element, so the points must
                // be back in the same order, not merely be the same set.
                Assert.Equal(order, bundle.GetControlPoints(cyl.ID));
                invoker.Redo();
                // Redo followed by a second Undo checks that undo still restores the order after
                // the move has been reapplied.
                invoker.Undo();
                Assert.Equal(order, bundle.GetControlPoints(cyl.ID));
            }
        }
    }
}
