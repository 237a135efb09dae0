/*
 * Fits the graphics control to the renderables of every border occurrence in the drawing in a
 * single step, then ends the command. Borders whose GetRenderable returns null are skipped. Undo
 * and Redo do nothing, and Clone gives null.
 */
using System.Collections.Generic;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;

using QUADATO.Harness.Actuator.Commands.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DFitBackground : BasePointCommand
    {
        private Flex2DDrawing _drawing = null;

        public CmdN2DFitBackground(Flex2DDrawing drawing, IGraphicsControl GraphicsControl) : base(GraphicsControl, null)
        {
            // The command is marked as not repeatable.
            _repeatable = false;
            _drawing = drawing;
        }

        public override void Execute()
        {
            base.Execute();

            List<IRenderable> renders = new List<IRenderable>();
            // Collects border renderables from the drawing's organizer occurrences; for example,
            // two borders, one of them with no renderable, give a list of one.
            foreach (OccNBorder occBorder in _drawing.GetOrganizerOccurrences<OccNBorder, OccNBorder>())
            {
                IRenderable render = occBorder.GetRenderable();
                if (render != null)
                {
                    renders.Add(render);
                }
            }

            _graphicsControl.Fit(renders);
            // Break runs straight after the fit, so the command ends without waiting for further
            // input.
            Break();
        }

        public override void Undo()
        {
        }

        public override void Redo()
        {
        }

        public override object Clone()
        {
            return null;
        }
    }
}
