using System.Linq;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Drawing primitives in a library part's 2D view through the command invoker.</summary>
    public class Lib2DDrawCommandTests
    {
        [Fact]
        public void LineDrawnInTheSymbolIsUndoneAndRedone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var view = new GraphicsControl_NI())
            {
                var invoker = new CommandInvoker();
                var cmd = new Cmd2DDrawLine(view, view.Scene);
                invoker.ExecuteCommand(cmd);

                // The two points as the user clicks them (the API's dynamic form).
                cmd.CreateLineDynamic(new Point3(0f, 0f, 0f), new Point3(0.03f, 0.04f, 0f));

                var line = Assert.Single(view.Scene.Children.OfType<R2DLine>());
                Assert.Equal(0.05f, line.Length, 4);
                invoker.Undo();
                Assert.DoesNotContain(line, view.Scene.Children);
                invoker.Redo();
                Assert.Contains(line, view.Scene.Children);
            }
        }
    }
}
