/*
 * Tests that drive 3D library commands and one measuring operator as a user would, then check the
 * model. Each command is started through a CommandInvoker, and its inputs are given by setting the
 * Text of named actions from its ActionProvider and triggering them with DoExecute. The result is
 * found by type among the view's scene children. Values are typed in millimetres but read back in
 * metres, so "10" becomes 0.01. Undo and Redo on the same invoker take out and put back the very
 * same renderable. The measuring test skips the invoker and calls the operator's mouse handlers
 * directly.
 */
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Lib3D;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Constructing a primitive in a library part's 3D model through the command invoker.</summary>
    public class Lib3DCommandTests
    {
        [Fact]
        public void SphereTypedInTheModelIsUndoneAndRedone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            // The view is disposed at the end of the using block, after the undo and redo checks.
            using (var view = new EmptyGraphicsControl())
            {
                var invoker = new CommandInvoker();
                // The helper mode is fixed at construction; KeyPoint is the same mode the plane
                // test uses.
                var cmd = new Cmd3DConstructSphere(view, view.Scene, Base3DConstructWithHelpers.HelperTypes.KeyPoint);
                // Starting the command does not finish it: it stays open and takes its centre and
                // radius from the actions below, one step after the other.
                invoker.ExecuteCommand(cmd);

                // The centre typed in the point boxes (mm) and entered, then the radius.
                var actions = cmd.ActionProvider.Actions;
                actions.First(a => a.Name == "XcoordVal").Text = "10";
                actions.First(a => a.Name == "YcoordVal").Text = "0";
                actions.First(a => a.Name == "ZcoordVal").Text = "0";
                // Single also asserts that there is exactly one EnterVals action. Executing it
                // commits the three boxes together as the centre and moves the command on to its
                // radius step.
                actions.Single(a => a.Name == "EnterVals").DoExecute();
                // The radius box is its own action: it is both filled and executed, with no
                // separate EnterVals.
                var radius = actions.Single(a => a.Name == "LenVal");
                radius.Text = "5";
                radius.DoExecute();

                // The command reports success only once the radius is in, which is after both
                // steps.
                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                var sphere = Assert.Single(view.Scene.Children.OfType<R3DSphere>());
                // 5 mm typed becomes 0.005 m, compared to five decimals because the values are
                // floats. The centre's X, typed as 10, likewise becomes 0.01.
                Assert.Equal(0.005f, sphere.Radius, 5);
                Assert.Equal(0.01f, sphere.Center.X, 5);
                // The same sphere instance is checked after Undo and after Redo, so Redo must
                // restore that object and not a rebuilt one.
                invoker.Undo();
                Assert.DoesNotContain(sphere, view.Scene.Children);
                invoker.Redo();
                Assert.Contains(sphere, view.Scene.Children);
            }
        }

        [Fact]
        public void PlaneTypedInTheModelTakesItsThirdPoint()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var view = new EmptyGraphicsControl())
            {
                // No invoker is kept because this test does not undo.
                var cmd = new Cmd3DConstructPlane(view, view.Scene, Base3DConstructWithHelpers.HelperTypes.KeyPoint);
                new CommandInvoker().ExecuteCommand(cmd);

                // Three corners typed in the point boxes (mm) and entered one after the other.
                var actions = cmd.ActionProvider.Actions;
                // Each pair is x and y in mm with z fixed at 0. Three entries are needed because
                // the command finishes only on its third corner.
                foreach (var p in new[] { new[] { "0", "0" }, new[] { "10", "0" }, new[] { "10", "5" } })
                {
                    actions.First(a => a.Name == "XcoordVal").Text = p[0];
                    actions.First(a => a.Name == "YcoordVal").Text = p[1];
                    actions.First(a => a.Name == "ZcoordVal").Text = "0";
                    actions.Single(a => a.Name == "EnterVals").DoExecute();
                }

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                var plane = Assert.Single(view.Scene.Children.OfType<R3DSupportPlane>());
                // The third corner, (10, 5) mm, must appear as (0.01, 0.005) m within 1e-5, a
                // tolerance for float rounding.
                Assert.Contains(plane.Points, c => System.Math.Abs(c.X - 0.01f) < 1e-5f && System.Math.Abs(c.Y - 0.005f) < 1e-5f);
            }
        }

        [Fact]
        public void ChainTotalIsTheOnlyLabelAndFollowsTheZoom()
        {
            using (var view = new EmptyGraphicsControl())
            {
                // The operator is built and driven directly, not through an invoker, so it is
                // disposed by hand at the end.
                var op = new Op3DMeasureDistance(view, view.Scene, Base3DConstructWithHelpers.HelperTypes.Nothing, true);
                // Two clicks fix one segment, the right click ends the chain, the wheel zooms.
                foreach (var x in new[] { 10, 30 })
                    op.OnLMouseDown(null, new FMouseEventArgs(new MouseEventArgs(MouseButtons.Left, 1, x, 20, 0), view));
                // The right-button release, at the last left-click position, closes the chain of
                // one segment.
                op.OnRMouseUp(null, new FMouseEventArgs(new MouseEventArgs(MouseButtons.Right, 1, 30, 20, 0), view));
                // Single asserts that the total is the only annotation in the scene, with no
                // separate label for the segment.
                var total = Assert.Single(view.Scene.Children.OfType<R3DAnnotation>());
                var before = total.TextPosition;
                // A delta of 120 is one wheel notch in Windows Forms.
                op.OnMouseWheel(null, new FMouseEventArgs(new MouseEventArgs(MouseButtons.None, 0, 30, 20, 120), view));

                // A zoom must move the label, so its text position after the wheel differs from
                // the one read before.
                Assert.NotEqual(before, total.TextPosition);
                op.Dispose();
            }
        }
    }
}
