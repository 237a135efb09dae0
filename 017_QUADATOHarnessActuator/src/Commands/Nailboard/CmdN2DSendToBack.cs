/*
 * Nailboard form of the send-to-back z-order command; it passes the drawing's current view and the
 * objects to reorder to Cmd2DSendToBack unchanged.
 */
using System.Collections.Generic;

using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;


namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DSendToBack : Cmd2DSendToBack
    {
        public CmdN2DSendToBack(Flex2DDrawing drawing, IEnumerable<IRenderable> ZOrderObjects) : 
            base(drawing.CurrentView, ZOrderObjects) { }
    }
}
