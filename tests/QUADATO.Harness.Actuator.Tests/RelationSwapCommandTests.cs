/*
 * Checks that swapping the slave of a relation, run through the command invoker, moves the
 * master's relation from the old slave to the new occurrence, and that undo brings the old
 * relation back. A dummy pin is placed first with a command on the same invoker. Because of that,
 * Undo reverses only the swap and the pin stays placed.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Swapping the slave of a relation for another occurrence through the command invoker, with undo.</summary>
    [Collection("FlexProject")]
    public class RelationSwapCommandTests
    {
        [Fact]
        public void SwappedSlaveIsRelatedToTheMasterInsteadOfTheOldSlaveAndUndoTakesItBack()
        {
            // The test goes on only when ZapalApp reports NotOk, and the commands below run in
            // that state.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                var place = new CmdD3DPlaceDummyPinDynamic(h.Designer, new Vector3(0f, 0.02f, 0f));
                invoker.ExecuteCommand(place);
                var pin = place.CreatedOccurrence;
                // Precondition: the harness and X1 must already be related, or the swap would have
                // no relation to move.
                Assert.NotEmpty(h.Designer.GetRelations(h.Harness, h.X1));

                // Master: the harness; slave: the connector X1; new occurrence: the pin.
                invoker.ExecuteCommand(new CmdOccSwapSlaveInRelation(h.Designer).WithInput(h.Harness).WithInput(h.X1).WithInput(pin));
                Assert.NotNull(h.Designer.GetRelation(h.Harness, pin));
                Assert.Null(h.Designer.GetRelation(h.Harness, h.X1));
                // The old slave and the pin must not end up related to each other: the swap
                // replaces one end of the relation and does not chain them.
                Assert.Null(h.Designer.GetRelation(h.X1, pin));

                invoker.Undo();
                Assert.Null(h.Designer.GetRelation(h.Harness, pin));
                Assert.NotNull(h.Designer.GetRelation(h.Harness, h.X1));
            }
        }
    }
}
