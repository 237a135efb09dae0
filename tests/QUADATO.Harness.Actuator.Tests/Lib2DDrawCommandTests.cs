using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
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
        [Fact]
        public void SymbolImportedIntoThePartIsPlacedAtTypedCoordinatesAndUndone()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            SimpleIoCContainer.TryRegisterType(typeof(SymbolExporter));
            SimpleIoCContainer.TryRegisterType(typeof(SymbolImporter));
            var drawing = new BaseRenderable_NI();
            var node = new SceneNode("s", null);
            node.Geometries.Add(new LineFlatGeometryZoomable { Start = Point3.Zero, End = new Point3(2, 3, 0) });
            drawing.Node.Add(node);
            string file = Path.Combine(Path.GetTempPath(), "QHSym_" + System.Guid.NewGuid().ToString("N") + ".dxf");
            SimpleIoCContainer.GetInstance<IExportSymbol>().Export(drawing, file, SymbolOutputFormat.DXF, false, false, FlexColor.Invalid, false);
            // The user picks the file in the command's open dialog (its file-name box, then Open).
            System.EventHandler pick = (s, e) =>
            {
                var dlg = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Modal);
                if (dlg == null) return;
                dlg.Controls.OfType<ComboBox>().ElementAt(1).Text = file;
                dlg.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
            Application.Idle += pick;
            // The library part's 2D view as the program makes it (through the graphics plug-in).
            using (var view = (GraphicsControl_New)Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_WIRE_COLOR))
            {
                var invoker = new CommandInvoker();
                var cmd = new Cmd2DImportSymbol(view, view.Scene);
                invoker.ExecuteCommand(cmd);
                Application.Idle -= pick;
                // The position typed in mm and entered.
                var actions = cmd.ActionProvider.Actions;
                actions.First(a => a.Name == "XcoordVal").Text = "10";
                actions.First(a => a.Name == "YcoordVal").Text = "20";
                actions.Single(a => a.Name == "EnterVals").DoExecute();

                var symbol = Assert.Single(view.Scene.Children.OfType<R2DImportedSymbol>());
                Assert.Equal(Path.GetFileNameWithoutExtension(file), symbol.Name);
                Assert.Equal(new Point3(0.01f, 0.02f, 0f), symbol.Translation.ToPoint3());
                invoker.Undo();
                Assert.Empty(view.Scene.Children.OfType<R2DImportedSymbol>());
            }
            File.Delete(file);
        }
        /// <summary>A dimension inserted in a library part's 2D view with values typed in the command panel.</summary>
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

        /// <summary>A line that gives no marker for the first of its key points.</summary>
        private sealed class LineWithoutFirstKeyPoint : R2DLine
        {
            private bool _asked;

            public LineWithoutFirstKeyPoint() : base(Point3.Zero, new Point3(0.03f, 0.04f, 0f), false) { }

            public override IKeyPoint GetNewKeyPointInstance(Point3 position, IRenderable parent, int index)
            {
                if (_asked)
                    return base.GetNewKeyPointInstance(position, parent, index);
                _asked = true;
                return null;
            }
        }

        [Fact]
        public void KeyPointAfterOneWithoutMarkerKeepsItsOwnIndex()
        {
            using (var view = new GraphicsControl_NI())
            {
                var line = new LineWithoutFirstKeyPoint();
                view.Scene.Add(line);
                view.HighLightSet.Add(line);
                var keyPoints = new KeyPointator(view);
                keyPoints.ProcessHelpers(new FMouseEventArgs(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0), view), false);

                // The only marker is the line's end, its key point 1.
                Assert.Equal(1, view.KeyPoints.Children.OfType<R2DKeyPoint>().Single().LinkIndex);
                keyPoints.Dispose();
            }
        }
    }
}
