/*
 * Runs the inherited visible-grid command on the drawing's current view. The requested grid
 * visibility is written to the drawing's global grid occurrence, followed by a tree view refresh
 * and a render.
 */
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DVisibleGrid : Cmd2DVisibleGrid
    {
        private Flex2DDrawing _drawing = null;

        public CmdN2DVisibleGrid(Flex2DDrawing drawing) : base(drawing.CurrentView)
        {
            _drawing = drawing;
        }

        protected override void SetEnvObjects(bool gridVisible)
        {
            _drawing.OccGlobalGrid.Visible = gridVisible;

            _drawing.RefreshTreeView();
            _drawing.CurrentView.Render();
        }
    }
}
