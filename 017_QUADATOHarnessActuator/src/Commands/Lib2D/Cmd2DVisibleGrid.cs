/*
 * Shows the global grid, re-renders, sets the 2D helper type to Grid and then ends the command,
 * following the same steps as the other helper switches.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Graphics.GraphicsControls;

    public class Cmd2DVisibleGrid : Cmd2DBaseHelper
    {
        public Cmd2DVisibleGrid(IGraphicsControl GraphicsControl) : base(GraphicsControl)
        {
        }

        public override void Execute()
        {
            base.Execute();
            SetEnvObjects(true);
            ((IGraphicsControl2D)_graphicsControl).HelperType = HELPER_TYPE.Grid;
            Break();
        }
    }
}
