using System.Linq;
using QUADATO.Harness.Actuator.Commands.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Commands on a cable drawing derived from a cable unit of the designer, run through the command invoker.</summary>
    [Collection("FlexProject")]
    public class CableDrawingCommandTests
    {
        // As the program does at its start, before any project: the report column service registers itself.
        static CableDrawingCommandTests() => SimpleIoCContainer.TryRegisterType(typeof(QUADATO.Harness.ProjectCore.Reports.ReportColumnService));

        private static FlexCableDrawing OpenCableDrawing(DesignedHarness h, OccCableUnit cu)
        {
            // The graphics plug-in (the view and its drawing services) is loaded before a drawing opens.
            var view = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_KABELTYPLAN);
            view.ForceInit();
            var inputs = new Flex2DDrawingInputs("CD", h.Project, h.Variant);
            var unit = inputs.CableUnits[cu.ID];
            unit.Use = true;
            inputs.CableUnits[cu.ID] = unit;
            var cableDrawing = h.Project.CreateCableDrawing(inputs, h.Variant);
            // Opened into its 2D view as the program opens a document before editing it.
            cableDrawing.CurrentView = view;
            Assert.True(cableDrawing.Read(DataReaderRequest.Full));
            // As the document's control does on opening: the read graphics go into the view's scene and the
            // drawing's layers order them through the view (as the API's Drawing2D.Open sets it).
            foreach (var rnd in cableDrawing.RenderableRoot.Children.ToList()) view.Scene.Add(rnd);
            cableDrawing.RenderableRoot = null;
            cableDrawing.AfterAddToGraphicControl();
            cableDrawing.LayerMan.ZOrderMan = ((IGraphicsControl2D)view).ZOrderMng;
            cableDrawing.IsOpened = true;
            return cableDrawing;
        }

        private static OccCableUnit CableUnit(DesignedHarness h, params BaseOccurrence[] occs)
        {
            var cu = new OccCableUnit(h.Designer) { Name = "CU1" };
            h.Designer.AddOccurrence(cu);
            foreach (var occ in occs) cu.AddOccurrence(occ);
            return cu;
        }

        /// <summary>A connector's end symbol, its point (the connector's super pin) and the pins under it.</summary>
        private static System.Collections.Generic.List<BaseGraphOcc> SymbolPointAndPins(FlexCableDrawing cableDrawing, string name)
        {
            var connector = cableDrawing.GetOrganizerOccurrences().OfType<OccCConnectableObject>().First(c => c.Name == name);
            return new BaseGraphOcc[] { connector.Symbol, connector.Point }.Concat(connector.GetPins()).Distinct().ToList();
        }

        [Fact]
        public void CableUnitsTableIsAddedThenMovedByTypedOffsetsAndUndone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var cableDrawing = OpenCableDrawing(h, CableUnit(h, h.X1, h.X2, h.Wire));
                var invoker = new CommandInvoker();
                invoker.ExecuteCommand(new CmdC2DInsertCableUnitsTable(cableDrawing, new Point3(0.1f, 0.2f, 0f)));
                var table = cableDrawing.GetOrganizerOccurrences().OfType<OccCCableUnitsTable>().Single();
                Assert.Contains("CU1", table.GetTableContent().Cast<string>());
                var rendered = (BaseTransform2DLayerRenderable)table.GetRenderable();
                var before = rendered.Translation.ToPoint3();
                var cmd = new CmdC2DTranslate(cableDrawing, null);
                invoker.ExecuteCommand(cmd);
                cableDrawing.SelectSet.Add(table);

                // The user types the relative offsets (mm) and presses Go.
                var actions = cmd.ActionProvider.Actions;
                actions.Single(a => a.Name == "RelX").Text = "50";
                actions.Single(a => a.Name == "RelY").Text = "-100";
                actions.Single(a => a.Name == "EnterVals").DoExecute();

                Assert.Equal(before + new Vector3(0.05f, -0.1f, 0f), rendered.Translation.ToPoint3());
                cmd.Finish();
                invoker.Undo();
                Assert.Equal(before, rendered.Translation.ToPoint3());
            }
        }

        [Fact]
        public void EndSymbolMovedByTypedOffsetTakesItsPointPinsAndDimensionAndUndoPutsThemBack()
        {
            using (var h = new DesignedHarness())
            {
                var cableDrawing = OpenCableDrawing(h, CableUnit(h, h.X1, h.X2, h.Wire));
                var occs = SymbolPointAndPins(cableDrawing, h.X1.Name);
                Assert.Equal(4, occs.Count);
                var before = occs.Select(o => (Point3)o.Translation).ToList();
                // The wire's automatic dimension, from X1's point to X2's.
                var dim = cableDrawing.GetOrganizerOccurrences().OfType<OccCOuterDimension>().Single();
                var dimBefore = dim.DimLinePosition1;
                var invoker = new CommandInvoker();
                var cmd = new CmdC2DTranslate(cableDrawing, null);
                invoker.ExecuteCommand(cmd);
                cableDrawing.SelectSet.Add(occs[0]);

                cmd.ActionProvider.Actions.Single(a => a.Name == "RelX").Text = "50";
                cmd.ActionProvider.Actions.Single(a => a.Name == "EnterVals").DoExecute();

                Assert.Equal(before.Select(p => p + new Vector3(0.05f, 0f, 0f)), occs.Select(o => (Point3)o.Translation));
                Assert.Equal(dimBefore.X + 0.05f, dim.DimLinePosition1.X, 5);
                cmd.Finish();
                invoker.Undo();
                Assert.Equal(before, occs.Select(o => (Point3)o.Translation));
                Assert.Equal(dimBefore, dim.DimLinePosition1);
            }
        }

        [Fact]
        public void EndSymbolPositionEnteredInThePropertyBarTakesItsPointAndPins()
        {
            using (var h = new DesignedHarness())
            {
                var cableDrawing = OpenCableDrawing(h, CableUnit(h, h.X1, h.X2, h.Wire));
                var occs = SymbolPointAndPins(cableDrawing, h.X1.Name);
                var before = occs.Select(o => (Point3)o.Translation).ToList();
                // The property bar's position box of the selected symbol holds X 50 mm further; the grid builds its command.
                var bar = new QUADATO.Harness.AppCore.PropGrid.PropEditors.cLabCtrlCDTranslate();
                bar.SetUpUnitClass(UNIT_CLASS.COORDINATE);
                var entered = ((OccCControlPathEndSymbol)occs[0]).Translation_VH;
                entered[0].NumVal += 0.05;
                bar.SetValue(new object[] { entered }, new object[] { occs[0] });
                var invoker = new CommandInvoker();

                invoker.ExecuteCommand((QUADATO.Harness.Core.Commands.Interfaces.ICommand)bar.PrepareCommand(new object[] { occs[0] }, null));

                Assert.Equal(before.Select(p => System.Math.Round(p.X + 0.05, 6)), occs.Select(o => System.Math.Round(((Point3)o.Translation).X, 6)));
                invoker.Undo();
                Assert.Equal(before.Select(p => System.Math.Round(p.X, 6)), occs.Select(o => System.Math.Round(((Point3)o.Translation).X, 6)));
            }
        }

        [Fact]
        public void WireRunTableIsPlacedAtAWirePointAndListsTheWire()
        {
            using (var h = new DesignedHarness())
            {
                var cableDrawing = OpenCableDrawing(h, CableUnit(h, h.X1, h.X2, h.Wire));
                var point = cableDrawing.GetOrganizerOccurrences().OfType<OccCWire>().Single().GetPathControlPoints()[0];
                var cmd = new CmdC2DPlaceControlPathTableDynamic(cableDrawing, point, new Point3(0.1f, 0.2f, 0f));

                new CommandInvoker().ExecuteCommand(cmd);

                Assert.Equal(CommandStatus.FINISHED_SUCCESSFUL, cmd.Status);
                var table = Assert.Single(cableDrawing.GetOrganizerOccurrences().OfType<OccNControlPathTable>());
                Assert.Contains(h.Wire.Name, table.GetTableContent().Cast<string>());
                // The table is one of the point's linked entities, which the layout keeps beside the point.
                Assert.Equal(table, Assert.Single(point.LinkedEntities));
            }
        }

        [Fact]
        public void UpdateTakesAConnectorRenamedInTheDesigner()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var cableDrawing = OpenCableDrawing(h, CableUnit(h, h.X1, h.X2, h.Wire));
                h.X2.Name = "X9";

                new CommandInvoker().ExecuteCommand(new CmdCUpdateCableDrawing(cableDrawing));

                var names = cableDrawing.GetOrganizerOccurrences().OfType<OccCConnectableObject>().Select(c => c.Name);
                Assert.Equal(new[] { h.X1.Name, "X9" }, names.OrderBy(n => n));
            }
        }

        /// <summary>
        /// A connector table made for a connector whose symbol the user hid (as the drawing's update makes the
        /// entities of added occurrences) is placed beside the symbol, and the symbol stays hidden.
        /// </summary>
        [Fact]
        public void ConnectorTablePlacedBesideAHiddenSymbolLeavesTheSymbolHidden()
        {
            using (var h = new DesignedHarness())
            {
                var cableDrawing = OpenCableDrawing(h, CableUnit(h, h.X1, h.X2, h.Wire));
                foreach (var table in cableDrawing.GetOrganizerOccurrences().OfType<OccNConnectorTable>().ToList())
                    table.FakeDelete().Prepend(table).ToList().ForEach(occ => occ.Dispose());
                var connector = cableDrawing.GetOrganizerOccurrences().OfType<OccCConnectableObject>().First();
                connector.Symbol.Visible = false;

                cableDrawing.ApplyDisplayConfigurationForOccs(new BaseOccurrence[] { connector }, true);

                Assert.Single(cableDrawing.GetOrganizerOccurrences().OfType<OccNConnectorTable>());
                Assert.True(connector.Visible);
                Assert.False(connector.Symbol.Visible);
            }
        }

        /// <summary>
        /// A bundle drawn from the point of one connector to the other's: the control paths of the connector's
        /// point hold the bundle, which ends there, beside the wire on its pins.
        /// </summary>
        [Fact]
        public void BundleEndingAtAConnectorsPointIsAmongThePointsControlPaths()
        {
            using (var h = new DesignedHarness())
            {
                var cableDrawing = OpenCableDrawing(h, CableUnit(h, h.X1, h.X2, h.Wire));
                var connectors = cableDrawing.GetOrganizerOccurrences().OfType<OccCConnectableObject>().ToList();
                var bundle = new OccCBundle(cableDrawing) { Name = "B1" };
                cableDrawing.AddOccurrence(bundle);
                Assert.True(bundle.AppendControlPoint(connectors[0].Point));
                Assert.True(bundle.AppendControlPoint(connectors[1].Point));

                var paths = QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableDrawingUtilities.CpointGetAllControlPaths(connectors[0].Point);

                Assert.Equal(new[] { "B1", h.Wire.Name }, paths.Select(p => p.Name).OrderBy(n => n));
            }
        }

        /// <summary>
        /// A segment related to a connector's point as its first point and to the other connector's as its last
        /// (as the layout relates a leading part's segment): the two relations carry the first and the next index.
        /// </summary>
        [Fact]
        public void SegmentRelatedToItsFirstAndLastPointKeepsThemApart()
        {
            using (var h = new DesignedHarness())
            {
                var cableDrawing = OpenCableDrawing(h, CableUnit(h, h.X1, h.X2, h.Wire));
                var connectors = cableDrawing.GetOrganizerOccurrences().OfType<OccCConnectableObject>().ToList();
                var segment = new OccCSegment(cableDrawing, 0f);
                cableDrawing.AddOccurrence(segment);

                Assert.True(QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableDrawingUtilities.SegmentCreateRelationToPoint(segment, connectors[0].Point, true));
                Assert.True(QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableDrawingUtilities.SegmentCreateRelationToPoint(segment, connectors[1].Point, false));

                Assert.Equal(OccCControlPath.FirstControlPointIndex, cableDrawing.GetRelation(segment, connectors[0].Point).Order);
                Assert.Equal(OccCControlPath.FirstControlPointIndex + 1, cableDrawing.GetRelation(segment, connectors[1].Point).Order);
            }
        }
    }
}
