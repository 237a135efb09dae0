using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Hide and show of drawing objects run through the command invoker.</summary>
    public class HideShowCommandTests
    {
        [Fact]
        public void HideThenShowObjects()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            IRenderable a = new R2DLine(Point3.Zero, new Point3(1f, 0f, 0f), false);
            IRenderable b = new R2DLine(Point3.Zero, new Point3(0f, 1f, 0f), false);
            var invoker = new CommandInvoker();

            invoker.ExecuteCommand(new CmdHideShow<IRenderable>(null, new[] { a, b }, false));
            Assert.False(a.Visible);
            Assert.False(b.Visible);

            invoker.ExecuteCommand(new CmdHideShow<IRenderable>(null, new[] { b }, true));
            Assert.False(a.Visible);
            Assert.True(b.Visible);
            // Hide/show ends with Break, so it stays out of the undo history.
            Assert.False(invoker.CanUndo);
        }
    }
}
