/*
 * Selects the Hidden_Grid helper and hides the global grid, then ends the command in the same
 * Execute call. The grid is hidden and re-rendered before the helper type changes.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Graphics.GraphicsControls;

    public class Cmd2DHiddenGrid : Cmd2DBaseHelper
    {
        public Cmd2DHiddenGrid(IGraphicsControl GraphicsControl) : base(GraphicsControl)
        {
        }

        public override void Execute()
        {
            base.Execute();
            SetEnvObjects(gridVisible: false);
            ((IGraphicsControl2D)_graphicsControl).HelperType = HELPER_TYPE.Hidden_Grid;
            Break();
        }
    }
}
