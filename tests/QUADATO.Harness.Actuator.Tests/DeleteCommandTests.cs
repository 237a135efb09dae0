/*
 * One test puts two 2D lines into a new GraphicsControl_New scene and deletes one with
 * CmdDeleteGraph through a CommandInvoker. Undo brings it back, and redo removes it again.
 */
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Deleting drawing objects of a view through the command invoker, with undo and redo.</summary>
    public class DeleteCommandTests
    {
        [Fact]
        public void DeletedObjectComesBackOnUndo()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var view = new GraphicsControl_New())
            {
                IRenderable keep = new R2DLine(Point3.Zero, new Point3(1f, 0f, 0f), false);
                IRenderable gone = new R2DLine(Point3.Zero, new Point3(0f, 1f, 0f), false);
                view.Scene.Add(keep);
                view.Scene.Add(gone);
                var invoker = new CommandInvoker();

                invoker.ExecuteCommand(new CmdDeleteGraph(view, gone));
                // Comparing the whole children array with { keep } also proves that the kept line
                // stays and nothing else is left.
                Assert.Equal(new[] { keep }, view.Scene.Children.ToArray());

                invoker.Undo();
                Assert.Contains(gone, view.Scene.Children);

                invoker.Redo();
                // Redo has to remove the same instance again rather than leave the restored one.
                Assert.DoesNotContain(gone, view.Scene.Children);
            }
        }
    }
}
