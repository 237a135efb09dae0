/*
 * Puts the 2D control into Keypoints helper mode with the global grid hidden and the control
 * re-rendered, then breaks out of the command straight away.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Graphics.GraphicsControls;

    public class Cmd2DKeypoints : Cmd2DBaseHelper
    {
        public Cmd2DKeypoints(IGraphicsControl GraphicsControl) : base(GraphicsControl)
        {
        }

        public override void Execute()
        {
            base.Execute();
            SetEnvObjects(gridVisible: false);
            ((IGraphicsControl2D)_graphicsControl).HelperType = HELPER_TYPE.Keypoints;
            Break();
        }
    }
}
