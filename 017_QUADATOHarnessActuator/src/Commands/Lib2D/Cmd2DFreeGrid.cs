/*
 * Switches the 2D control to the Free_Grid helper with the global grid shown, then ends the
 * command at once, leaving nothing for its empty Undo.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Graphics.GraphicsControls;

    public class Cmd2DFreeGrid : Cmd2DBaseHelper
    {
        public Cmd2DFreeGrid(IGraphicsControl GraphicsControl) : base(GraphicsControl)
        {
        }

        public override void Execute()
        {
            base.Execute();
            SetEnvObjects(gridVisible: true);
            ((IGraphicsControl2D)_graphicsControl).HelperType = HELPER_TYPE.Free_Grid;
            Break();
        }
    }
}
