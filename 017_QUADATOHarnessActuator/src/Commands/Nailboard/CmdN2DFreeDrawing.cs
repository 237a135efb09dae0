/*
 * Runs the inherited free-drawing command on the drawing's current view. Neither panel selection
 * on start nor on finish takes place. Grid visibility changes go to the drawing's global grid, and
 * the tree view and the view are refreshed after each change.
 */
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DFreeDrawing : Cmd2DFreeDrawing
    {
        private Flex2DDrawing _drawing = null;

        public CmdN2DFreeDrawing(Flex2DDrawing drawing) : base(drawing.CurrentView)
        {
            _drawing = drawing;
            SelectCommandPanelOnStart = false;
            SelectLastPanelOnFinish = false;
        }

        protected override void SetEnvObjects(bool gridVisible)
        {
            _drawing.OccGlobalGrid.Visible = gridVisible;

            _drawing.RefreshTreeView();
            _drawing.CurrentView.Render();
        }
    }
}
