/*
 * Runs the inherited keypoints command on the drawing's current view. Grid visibility requests are
 * applied to the drawing's global grid occurrence, and the tree view and current view are then
 * refreshed.
 */
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DKeypoints : Cmd2DKeypoints
    {
        private Flex2DDrawing _drawing = null;

        public CmdN2DKeypoints(Flex2DDrawing drawing) : base(drawing.CurrentView)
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
