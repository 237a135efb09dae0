using System.Linq;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>A dimension inserted in a library part's 2D view with values typed in the command panel.</summary>
    public class Lib2DDimensionCommandTests
    {
        [Fact]
        public void TextGoesToTheTypedPointAfterTheSecondPointWasGivenByDistanceAndAngle()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var view = new GraphicsControl_NI())
            {
                var invoker = new CommandInvoker();
                var cmd = new Cmd2DInsertDimension(view, view.Scene, CmdRunEnv.Library2D);
                invoker.ExecuteCommand(cmd);
                var actions = cmd.ActionProvider.Actions;
                // The first point at the origin, the second 30 mm along X given by distance and angle.
                actions.First(a => a.Name == "XcoordVal").Text = "0";
                actions.First(a => a.Name == "YcoordVal").Text = "0";
                actions.First(a => a.Name == "EnterVals").DoExecute();
                actions.First(a => a.Name == "Distance").DoExecute();
                actions.First(a => a.Name == "DistanceVal").Text = "30";
                actions.First(a => a.Name == "AngleVal").Text = "0";
                actions.First(a => a.Name == "EnterVals").DoExecute();
                // The text position, typed in the x/y boxes of the last step's panel (built as the command bar builds it).
                Assert.Contains(cmd.ExposedMainActions, c => c.Action?.Name == "XcoordVal");
                actions.First(a => a.Name == "XcoordVal").Text = "10";
                actions.First(a => a.Name == "YcoordVal").Text = "20";
                actions.First(a => a.Name == "EnterVals").DoExecute();

                var dimension = Assert.Single(view.Scene.Children.OfType<R2DDimension>());
                Assert.Equal(new Point3(0.01f, 0.02f, 0f), dimension.TextPosition);
            }
        }
    }
}
