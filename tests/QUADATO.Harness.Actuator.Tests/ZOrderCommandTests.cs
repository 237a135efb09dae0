/*
 * Checks that sending a 2D object one step forward or backward, through the command invoker, moves
 * it by one place in the scene's child order, and that undo restores the order. ThreeLines fills
 * the scene with three lines in index order, which both tests use as the starting order.
 */
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Drawing order of a library part's 2D view changed one step and undone through the command invoker.</summary>
    public class ZOrderCommandTests
    {
        [Fact]
        public void ObjectSentForwardReturnsToItsPlaceOnUndo()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var view = new GraphicsControl_NI())
            {
                var lines = ThreeLines(view);
                var invoker = new CommandInvoker();
                invoker.ExecuteCommand(new Cmd2DSendForward(view, new IRenderable[] { lines[0] }));
                // Sending lines[0] forward swaps it with its next neighbour, so the order 0,1,2
                // becomes 1,0,2.
                Assert.Equal(new IRenderable[] { lines[1], lines[0], lines[2] }, view.Scene.Children);

                invoker.Undo();
                Assert.Equal(lines, view.Scene.Children);
            }
        }

        [Fact]
        public void ObjectSentBackwardReturnsToItsPlaceOnUndo()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var view = new GraphicsControl_NI())
            {
                var lines = ThreeLines(view);
                var invoker = new CommandInvoker();
                invoker.ExecuteCommand(new Cmd2DSendBackward(view, new IRenderable[] { lines[2] }));
                // Sending lines[2] backward swaps it with lines[1], so the order 0,1,2 becomes
                // 0,2,1.
                Assert.Equal(new IRenderable[] { lines[0], lines[2], lines[1] }, view.Scene.Children);

                invoker.Undo();
                Assert.Equal(lines, view.Scene.Children);
            }
        }

        /// <summary>Three lines drawn one after the other, so the last one lies on top.</summary>
        private static IRenderable[] ThreeLines(GraphicsControl_NI view)
        {
            // Each line is 0.02 long along x and sits 0.01 higher in y than the one before, so
            // line i lies at y = 0.01·i. The lines are added in index order, which is the order
            // Scene.Children starts from.
            var lines = Enumerable.Range(0, 3)
                .Select(i => (IRenderable)new R2DLine(new Point3(0f, 0.01f * i, 0f), new Point3(0.02f, 0.01f * i, 0f), true))
                .ToArray();
            foreach (var line in lines)
                view.Scene.Add(line);
            return lines;
        }
    }
}
