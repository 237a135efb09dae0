/*
 * Switches the 2D control to free drawing: it hides the global grid, sets the helper type to Free
 * and ends the command within the same Execute call.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Graphics.GraphicsControls;

    public class Cmd2DFreeDrawing : Cmd2DBaseHelper
    {
        public Cmd2DFreeDrawing(IGraphicsControl GraphicsControl) : base(GraphicsControl)
        {
        }

        public override void Execute()
        {
            base.Execute();
            SetEnvObjects(gridVisible: false);
            ((IGraphicsControl2D)_graphicsControl).HelperType = HELPER_TYPE.Free;
            Break();
        }
    }
}
