// The move of a cable drawing's end symbol through the API (018 BaseCdOccurrence.Invoke2DTranslateCommand):
// the symbol, its point and its pins follow, and undo puts them back.
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    public class CableDrawingMoveTests
    {
        /// <summary>
        /// Registers the report column service type with the IoC container from the static
        /// constructor, so the registration happens before the class's test runs.
        /// </summary>
        static CableDrawingMoveTests() => SimpleIoCContainer.TryRegisterType(typeof(QUADATO.Harness.ProjectCore.Reports.ReportColumnService));

        [Fact]
        public void EndSymbolMovedThroughTheApiTakesItsPointAndPinsAndUndoPutsThemBack()
        {
            QUADATO.Harness.Core.Utils.AppInitialization.InitializeCommon("HStudio");
            using (var h = new DesignedHarness())
            {
                // A cable drawing of a cable unit with the harness, opened into its 2D view (as CableDrawingCommandTests).
                var view = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_KABELTYPLAN);
                view.ForceInit();
                var cu = new OccCableUnit(h.Designer) { Name = "CU1" };
                h.Designer.AddOccurrence(cu);
                foreach (var occ in new BaseOccurrence[] { h.X1, h.X2, h.Wire }) cu.AddOccurrence(occ);
                var inputs = new Flex2DDrawingInputs("CD", h.Project, h.Variant);
                // The cable unit's entry is changed on a local and stored back under the same id,
                // so the drawing inputs mark that unit as used.
                var unit = inputs.CableUnits[cu.ID]; unit.Use = true; inputs.CableUnits[cu.ID] = unit;
                var cd = h.Project.CreateCableDrawing(inputs, h.Variant);
                cd.CurrentView = view;
                Assert.True(cd.Read(DataReaderRequest.Full));
                // ToList takes the root's children before they are moved into the view's scene;
                // the drawing's own root is then cleared.
                foreach (var rnd in cd.RenderableRoot.Children.ToList()) view.Scene.Add(rnd);
                cd.RenderableRoot = null;
                cd.AfterAddToGraphicControl();
                cd.LayerMan.ZOrderMan = ((IGraphicsControl2D)view).ZOrderMng;
                cd.IsOpened = true;
                // A fresh invoker is set on the drawing; the Undo below is called on this invoker
                // to take the move back.
                cd.CommandInvoker = new CommandInvoker();
                var connector = cd.GetOrganizerOccurrences().OfType<OccCConnectableObject>().First(c => c.Name == h.X1.Name);
                // Symbol, point and pins are collected; Distinct drops an occurrence listed twice,
                // so each is checked once.
                var occs = new BaseGraphOcc[] { connector.Symbol, connector.Point }.Concat(connector.GetPins()).Distinct().ToList();
                var before = occs.Select(o => (Point3)o.Translation).ToList();
                // The target is the symbol's translation shifted 0.05 along X: a symbol at (1, 2,
                // 0) goes to (1.05, 2, 0); only X and Y are handed to the command, in meters.
                var to = (Point3)connector.Symbol.Translation + new Vector3(0.05f, 0f, 0f);

                // The work behind the API's Translation setter (its licence step refuses under the stand-in).
                new QUADATO.Harness.API.Occurrences.CableDrawing.OccCdConnectableObjectEndSymbol(connector.Symbol.ID).Invoke2DTranslateCommand(
                    connector.Symbol, new ValueHolderList { new ValueHolder(to.X, UNIT.METER), new ValueHolder(to.Y, UNIT.METER) }, "Translation_VH");

                // Only the symbol was commanded, yet every collected occurrence must end up
                // shifted by the same (0.05, 0, 0).
                Assert.Equal(before.Select(p => p + new Vector3(0.05f, 0f, 0f)), occs.Select(o => (Point3)o.Translation));
                cd.CommandInvoker.Undo();
                // After undo each position must equal its value from before the move exactly.
                Assert.Equal(before, occs.Select(o => (Point3)o.Translation));
            }
        }
    }
}
