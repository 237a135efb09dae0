
/*
 * Keeps the inherited fit-to-rectangle behaviour unchanged and adds only Clone, which builds a new
 * command bound to the same graphics control.
 */
using QUADATO.Harness.Graphics.GraphicsControls;

using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DFitToRect : Cmd2DFitToRect
    {

        public CmdN2DFitToRect(IGraphicsControl view) : base(view)
        {

        }

        public override object Clone()
        {
            return new CmdN2DFitToRect(_graphicsControl);
        }
    }
}
