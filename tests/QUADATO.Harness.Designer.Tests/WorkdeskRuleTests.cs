using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using Xunit;

namespace QUADATO.Harness.Designer.Tests
{
    /// <summary>
    /// 011's workdesk view (CtrlWorkdesk) in its document (DocWorkdesk), opened as the designer tests open it: the
    /// four drawing-mode buttons of its ribbon set the workdesk's global grid (shown or not, snapped to or not).
    /// </summary>
    public class WorkdeskRuleTests
    {
        [Fact]
        public void DrawingModeButtonsSetTheGlobalGrid()
        {
            using (var docs = new DesignerDocTests())
                docs.InItsDocument((p, v) => p.CreateWorkdesk("D1", v), ui => new Workdesk.DocWorkdesk(ui, false), (host, designer, view) =>
                {
                    var grid = ((FlexWorkdesk)designer).WorkdeskData.GlobalGrid;
                    foreach (var (button, visible, enabled) in new[] { ("DrawFree", false, false), ("DrawHiddenGrid", false, true), ("DrawFreeGrid", true, false), ("DrawVisibleGrid", true, true) })
                    {
                        DesignerDocTests.Click(host, button);
                        Assert.Equal((visible, enabled), (grid.Visible, grid.Enabled));
                    }
                });
        }

        [Fact]
        public void NewGlobalGridSizeIsSnappedTo()
        {
            using (var docs = new DesignerDocTests())
                docs.InItsDocument((p, v) => p.CreateWorkdesk("D1", v), ui => new Workdesk.DocWorkdesk(ui, false), (host, designer, view) =>
                {
                    var grid = ((FlexWorkdesk)designer).WorkdeskData.GlobalGrid;
                    DesignerDocTests.Click(host, "DrawVisibleGrid");
                    grid.GridSize = new Point3(0.04f, 0.04f, 0f);
                    var snapped = grid.AlignToGrid(new Point3(0.07f, 0.07f, 0f));
                    Assert.Equal(0.08f, snapped.x, 4);
                    Assert.Equal(0.08f, snapped.y, 4);
                });
        }
    }
}
