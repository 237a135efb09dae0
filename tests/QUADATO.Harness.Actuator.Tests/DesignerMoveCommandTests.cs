/*
 * Moves connector X2 by a typed offset of 0.1 along Y with CmdD3DTransform, then undoes the move.
 * It checks that the connector's translation, its single pin's centre and the last point of the
 * wire's single polycylinder all follow the move and all return on undo.
 */
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Moving a placed connector in a designer by a typed offset through the command invoker, with undo: its pin and the wire's end follow.</summary>
    [Collection("FlexProject")]
    public class DesignerMoveCommandTests
    {
        [Fact]
        public void TypedMoveOfAConnectorTakesItsPinAndIsUndone()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                var pin = h.X2.SuperPins.Single();
                // X2's only pin starts at (0.2, 0, 0), which is the wire's end before the move.
                Assert.True(pin.Center.EqualsWithEps(new Point3(0.2f, 0f, 0f)));

                invoker.ExecuteCommand(new CmdD3DTransform(h.Designer, h.X2, new Vector3(0f, 0.1f, 0f)));
                Assert.Equal(new Vector3(0f, 0.1f, 0f), h.X2.Translation);
                Assert.True(pin.Center.EqualsWithEps(new Point3(0.2f, 0.1f, 0f)));
                var cyl = h.Wire.GetPolycylinders().Single();
                // The wire's final point follows the pin: (0.2, 0, 0) plus (0, 0.1, 0) gives (0.2,
                // 0.1, 0).
                Assert.True(cyl[cyl.Count - 1].EqualsWithEps(new Point3(0.2f, 0.1f, 0f)));

                invoker.Undo();
                Assert.Equal(new Vector3(0f, 0f, 0f), h.X2.Translation);
                Assert.True(pin.Center.EqualsWithEps(new Point3(0.2f, 0f, 0f)));
                // cyl is the point list captured before undo, so this check shows that the same
                // list was updated in place back to (0.2, 0, 0).
                Assert.True(cyl[cyl.Count - 1].EqualsWithEps(new Point3(0.2f, 0f, 0f)));
            }
        }
    }
}
