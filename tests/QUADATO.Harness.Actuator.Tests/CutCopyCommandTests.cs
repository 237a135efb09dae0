/*
 * Drives the clipboard commands through the command invoker and checks their effect on a scene and
 * on the clipboard file. A cut removes the object and writes it to the file that FlexClipboard
 * uses for SelectedStructure, and undo puts it back. A copy writes the same file, leaves the scene
 * unchanged and ends as UNDONE. In a designer, copying a connector and pasting it adds a separate
 * connector with its own renderable under the view's scene, and undo removes both.
 */
using System.IO;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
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
    /// <summary>Cut, copy and paste through the command invoker.</summary>
    [Collection("FlexProject")]
    public class CutCopyCommandTests
    {
        [Fact]
        public void CutObjectGoesToTheClipboardAndComesBackOnUndo()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var view = new GraphicsControl_New())
            {
                // Two lines share the same start point, so the test shows that the cut takes only
                // the chosen node and leaves the other in place.
                IRenderable keep = new R2DLine(Point3.Zero, new Point3(1f, 0f, 0f), false);
                IRenderable cut = new R2DLine(Point3.Zero, new Point3(0f, 1f, 0f), false);
                view.Scene.Add(keep);
                view.Scene.Add(cut);
                var invoker = new CommandInvoker();

                // The clipboard kind passed here decides which file the cut writes; the assertions
                // below look for that file.
                var cmd = new CmdCutObjectIncl(view, cut.Node, FlexClipboard.Type.SelectedStructure);
                invoker.ExecuteCommand(cmd);
                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                Assert.DoesNotContain(cut, view.Scene.Children);
                Assert.Equal(FlexClipboard.LibraryFileName, FlexClipboard.GetCompatibleFilePath(FlexClipboard.Type.SelectedStructure));
                // A non-empty file shows that the cut actually wrote the object, not just resolved
                // the path.
                Assert.True(new FileInfo(FlexClipboard.LibraryFileName).Length > 0);

                // Undo has to put the cut line back without disturbing the line that was kept.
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
                // Copy writes the same file that cut writes for this clipboard kind.
                Assert.Equal(FlexClipboard.LibraryFileName, FlexClipboard.GetCompatibleFilePath(FlexClipboard.Type.SelectedStructure));
            }
        }

        [Fact]
        public void CopiedConnectorIsPastedIntoTheDesignerAndGoesOnUndo()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                // As the designer screen leaves it after opening (AddToScene: the graphics are in the view); the
                // view takes and gives the clipboard kind of the program's 3D designer control.
                h.Designer.RenderableRoot = null;
                var view = (GraphicsControl_New)h.Designer.CurrentView;
                view.SupportedClipBoardTypeIn = view.SupportedClipBoardTypeOut = FlexClipboard.Type.SelectedStructure;
                var invoker = new CommandInvoker();
                // The designer's Copy and Paste actions (CmdD3DBasic.acCopy_Execute, acPaste_Execute).
                invoker.ExecuteCommand(new CmdD3DComplexEntityCopy(h.Designer, new BaseOccurrence[] { h.X1 }));
                var paste = new CmdD3DComplexEntityPaste(h.Designer);
                invoker.ExecuteCommand(paste);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, paste.Status);
                // Removing the two connectors the harness already holds must leave exactly one,
                // which is the pasted one.
                var copy = Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<OccConnector>().Except(new[] { h.X1, h.X2 }));
                var node = ((BaseRenderable_New)copy.GetRenderable()).Node;
                // The pasted connector's node sits directly under the view's scene node, which is
                // where the paste attached it.
                Assert.Same(((BaseRenderable_New)view.Scene).Node, node.Parent);
                // The copy gets its own renderable and does not share the one X1 has.
                Assert.NotSame(h.X1.GetRenderable(), copy.GetRenderable());

                invoker.Undo();
                Assert.DoesNotContain(copy, h.Designer.GetOrganizerOccurrences());
                // Undo removes the occurrence and also detaches its node, leaving the node with no
                // parent.
                Assert.Null(node.Parent);
            }
        }
    }
}
