/*
 * Measures on a nailboard drawing by handing the drawing's current view, the parent renderable and
 * a default font to Cmd2DMeasure, and keeps the drawing in _drawing.
 */
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DMeasure : Cmd2DMeasure
    {
        private Flex2DDrawing _drawing;

        public CmdN2DMeasure(Flex2DDrawing drawing, IRenderable parent, FlexFont defFont) : base(drawing.CurrentView, parent, defFont)
        {
            _drawing = drawing;
        }
    }
}
