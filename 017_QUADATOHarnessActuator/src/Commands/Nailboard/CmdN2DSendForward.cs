/*
 * Nailboard form of the send-forward z-order command; it passes the drawing's current view and the
 * objects to reorder to Cmd2DSendForward unchanged.
 */
using System.Collections.Generic;

using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;


namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DSendForward : Cmd2DSendForward
    {
        public CmdN2DSendForward(Flex2DDrawing drawing, IEnumerable<IRenderable> ZOrderObjects) : 
            base(drawing.CurrentView, ZOrderObjects) { }
    }
}
