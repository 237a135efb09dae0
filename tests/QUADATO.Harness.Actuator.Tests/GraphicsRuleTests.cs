/*
 * Tests graphics-layer rules that commands and operators depend on. CmdHideAllNotMe hides every
 * other branch and leaves the kept branch visible. A nailboard raster names cells in two label
 * styles. The nailboard's layer manager orders drawing by layer. A dimension shows its measured
 * length or the user's text, and MetaGeometrySelector measures distance to an arc. The nailboard
 * tests open a nailboard from a DesignedHarness and run placement commands through a
 * CommandInvoker.
 */
using System;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Rules of the graphics layer that the program's commands and operators rest on.</summary>
    [Collection("FlexProject")]
    public class GraphicsRuleTests
    {
        /// <summary>
        /// Registers ReportColumnService in the IoC container once, before any test in the class
        /// runs.
        /// </summary>
        static GraphicsRuleTests() => SimpleIoCContainer.TryRegisterType(typeof(QUADATO.Harness.ProjectCore.Reports.ReportColumnService));

        [Fact]
        public void HideAllButMeLeavesTheKeptObjectsBranchAsItIs()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var view = new EmptyGraphicsControl())
            {
                // Each branch has a child so the test shows that visibility is set through the
                // whole branch, not only on its top node.
                R3DGroup kept = new R3DGroup(), keptChild = new R3DGroup(), other = new R3DGroup(), otherChild = new R3DGroup();
                kept.Add(keptChild);
                other.Add(otherChild);
                view.Scene.Add(kept);
                view.Scene.Add(other);

                new CommandInvoker().ExecuteCommand(new CmdHideAllNotMe(view, kept));

                Assert.True(kept.Visible);
                Assert.True(keptChild.Visible);
                Assert.False(other.Visible);
                Assert.False(otherChild.Visible);
            }
        }

        [Fact]
        public void RasterPlacedOnTheNailboardNamesTheCellOfAPoint()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = NailboardCommandTests.OpenNailboard(h);
                new CommandInvoker().ExecuteCommand(new CmdN2DPlaceRaster(nailboard, new Point3(0.1f, 0.2f, 0f)));
                var raster = Assert.Single(nailboard.GetOrganizerOccurrences().OfType<OccNRaster>());
                // With LT_GRID the raster's cells are 0.42 / 4 = 0.105 m wide and 0.297 / 3 =
                // 0.099 m high. An offset of 0.15 falls in 0.105–0.21, which is column 2, and 0.25
                // falls in 0.198–0.297, which is row 3.
                raster.LabelType_UI = new LabelDescriptor(LabelDescriptor.LABEL_TYPE.LT_GRID);

                // 4 x 3 cells over 0.42 x 0.297 m from the placed point: 0.15 and 0.25 beyond it lie in column 2 of row 3.
                Assert.Equal("C2", raster.GetLabel(new Point3(0.25f, 0.45f, 0f)));
                // The same point under LT_GRIDINV gets the label A3 instead.
                raster.LabelType_UI = new LabelDescriptor(LabelDescriptor.LABEL_TYPE.LT_GRIDINV);
                Assert.Equal("A3", raster.GetLabel(new Point3(0.25f, 0.45f, 0f)));
            }
        }

        [Fact]
        public void TableMovedToTheBottomLayerIsDrawnBelowTheOthers()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = NailboardCommandTests.OpenNailboard(h);
                var invoker = new CommandInvoker();
                invoker.ExecuteCommand(new CmdN2DInsertBOMTable(nailboard, new Point3(0.1f, 0.2f, 0f)));
                // The raster is placed after the table, so without the layer change the table
                // would not be drawn first.
                invoker.ExecuteCommand(new CmdN2DPlaceRaster(nailboard, Point3.Zero));
                var table = nailboard.GetOrganizerOccurrences().OfType<OccNBOMTable>().Single();
                // A layer added goes below the others (the first layer is the top one).
                Assert.True(nailboard.LayerMan.AddLayer());

                // Layers.Last() is the bottom layer, the one just added.
                table.LayerId = nailboard.LayerMan.Layers.Last().ID;

                // Drawn first, so below the raster placed after it on the top layer.
                var drawn = nailboard.CurrentView.Scene.Children.OfType<BaseTransform2DLayerRenderable>().ToList();
                // Drawing order is table, then its decoration, then the raster; items drawn
                // earlier lie beneath those drawn later.
                Assert.Equal(new[] { table.GetRenderable(), table.DecorationOccurrence.GetRenderable(), nailboard.GetOrganizerOccurrences().OfType<OccNRaster>().Single().GetRenderable() }, drawn);
            }
        }

        [Fact]
        public void DimensionPlacedOnTheNailboardShowsItsMeasureOrTheUsersText()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = NailboardCommandTests.OpenNailboard(h);
                // The first two points span 30 mm in X and 40 mm in Y, 50 mm apart. The third
                // point places the dimension line.
                var cmd = new CmdN2DInsertDimensionDynamic(nailboard, Point3.Zero, new Point3(0.03f, 0.04f, 0f), new Point3(0.01f, 0.06f, 0f));
                new CommandInvoker().ExecuteCommand(cmd);
                var dim = cmd.CreatedDimension;

                // Horizontal: the 30 mm across (not the 50 mm between the points), in the display configuration's brackets.
                Assert.Equal("[30 mm]", dim.TextUI_RO);
                // The user's text replaces the measure, but the brackets from the display
                // configuration are kept.
                dim.TextUI = "approx. 50";
                Assert.Equal("[approx. 50]", dim.TextUI_RO);
            }
        }

        [Fact]
        public void MetaArcIsMeasuredToItsCurveWithinItsAnglesAndToItsNearerEndOutside()
        {
            // A quarter arc of radius 1 about Z, placed 10 along X; its points run from (0,1) to (-1,0).
            var arc = new MetaArc(Point3.Zero, Vector3.UnitZ, 1f, 0f, (float)(Math.PI / 2));
            var place = Matrix4.FromTranslation(new Vector3(10f, 0f, 0f));
            float d = (float)Math.Sqrt(2);
            // Only the returned Distance is used; the box and plane are passed as defaults.
            Func<Point3, float> distance = p => MetaGeometrySelector.Info.FromMetaGeometry(arc, place, default(Box), default(Plane), p).Distance;

            // The point lies √2 left and √2 up from the arc's centre (10, 0): at radius 2 and
            // angle 135°, inside the arc. The distance to the curve is 2 − 1 = 1.
            Assert.Equal(1f, distance(new Point3(10f - d, d, 0f)), 3);
            // The point lies at (0, −0.5) relative to the centre, outside the arc's angles. The
            // end (−1, 0) is √(1 + 0.25) = √1.25 away, nearer than the end (0, 1) at 1.5.
            Assert.Equal((float)Math.Sqrt(1.25), distance(new Point3(10f, -0.5f, 0f)), 3);
        }
    }
}
