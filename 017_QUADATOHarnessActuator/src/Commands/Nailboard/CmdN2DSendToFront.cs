/*
 * Nailboard form of the send-to-front z-order command; it passes the drawing's current view and
 * the objects to reorder to Cmd2DSendToFront unchanged.
 */
using System.Collections.Generic;

using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;


namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DSendToFront : Cmd2DSendToFront
    {
        public CmdN2DSendToFront(Flex2DDrawing drawing, IEnumerable<IRenderable> ZOrderObjects) : 
            base(drawing.CurrentView, ZOrderObjects) { }
    }
}
