using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>A property change of drawing objects run through the command invoker, with undo and redo.</summary>
    public class PropertyChangeCommandTests
    {
        [Fact]
        public void ColourOfAGroupIsPropagatedUndoneAndRedone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            IRenderable group = new R2DGroup();
            IRenderable line = new R2DLine(Point3.Zero, new Point3(1f, 0f, 0f), 0f, LPattern.Solid, FlexColor.Blue, false);
            group.Add(line);
            group.Color = FlexColor.Black;
            var invoker = new CommandInvoker();

            invoker.ExecuteCommand(new CmdSetColor(new[] { group }, FlexColor.Red, null, true));
            Assert.Equal(FlexColor.Red, group.Color);
            Assert.Equal(FlexColor.Red, line.Color);

            // Undo gives every object its own old colour back.
            invoker.Undo();
            Assert.Equal(FlexColor.Black, group.Color);
            Assert.Equal(FlexColor.Blue, line.Color);

            invoker.Redo();
            Assert.Equal(FlexColor.Red, line.Color);
        }
    }
}
