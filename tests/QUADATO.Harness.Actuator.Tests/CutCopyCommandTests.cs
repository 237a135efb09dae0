using System.IO;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Cut and copy of drawing objects to the clipboard through the command invoker.</summary>
    public class CutCopyCommandTests
    {
        [Fact]
        public void CutObjectGoesToTheClipboardAndComesBackOnUndo()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var view = new GraphicsControl_New())
            {
                IRenderable keep = new R2DLine(Point3.Zero, new Point3(1f, 0f, 0f), false);
                IRenderable cut = new R2DLine(Point3.Zero, new Point3(0f, 1f, 0f), false);
                view.Scene.Add(keep);
                view.Scene.Add(cut);
                var invoker = new CommandInvoker();

                var cmd = new CmdCutObjectIncl(view, cut.Node, FlexClipboard.Type.SelectedStructure);
                invoker.ExecuteCommand(cmd);
                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                Assert.DoesNotContain(cut, view.Scene.Children);
                Assert.Equal(FlexClipboard.LibraryFileName, FlexClipboard.GetCompatibleFilePath(FlexClipboard.Type.SelectedStructure));
                Assert.True(new FileInfo(FlexClipboard.LibraryFileName).Length > 0);

                invoker.Undo();
                Assert.Contains(cut, view.Scene.Children);
                Assert.Contains(keep, view.Scene.Children);
            }
        }

        [Fact]
        public void CopyPutsTheObjectOnTheClipboardAndLeavesTheScene()
        {
            using (var view = new GraphicsControl_New())
            {
                IRenderable line = new R2DLine(Point3.Zero, new Point3(1f, 0f, 0f), false);
                view.Scene.Add(line);
                var invoker = new CommandInvoker();

                var cmd = new CmdCopyObjectIncl(view, line.Node, FlexClipboard.Type.SelectedStructure);
                invoker.ExecuteCommand(cmd);

                // A copy changes nothing in the scene, so it reports itself as undone.
                Assert.Equal(CommandStatus.UNDONE, cmd.Status);
                Assert.Contains(line, view.Scene.Children);
                Assert.Equal(FlexClipboard.LibraryFileName, FlexClipboard.GetCompatibleFilePath(FlexClipboard.Type.SelectedStructure));
            }
        }
    }
}
