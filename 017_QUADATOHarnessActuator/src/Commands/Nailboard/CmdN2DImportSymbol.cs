/*
 * Turns a symbol imported by the inherited 2D command into a nailboard symbol occurrence of a
 * drawing and makes the import undoable. When the base operator reports the created renderable, an
 * occurrence named after it is registered with the drawing, takes the renderable under the base's
 * _parentNode, gets a layer, and the command finishes. Undo removes the occurrence after detaching
 * its graphics. Redo re-adds it and reattaches the graphics.
 */
using QUADATO.Harness.Core.Relations;

using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;

using OpCreateEventArgs = QUADATO.Harness.Graphics.Operators.OpCreateEventArgs<QUADATO.Harness.Graphics.Renderables.Common.IRenderable>;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

using QUADATO.Harness.Actuator.Commands.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DImportSymbol : Cmd2DImportSymbol
    {
        private Flex2DDrawing _drawing = null;
        private OccNSymbol _occSymbol = null;

        /// <summary>
        /// Unlike the other nailboard draw commands, the parent is not kept here; ObjectCreated
        /// uses the base's _parentNode instead.
        /// </summary>
        public CmdN2DImportSymbol(Flex2DDrawing nailboard, IRenderable parent) : base(nailboard.CurrentView, parent)
        {
            _drawing = nailboard;
        }

        public override void Dispose()
        {
            if (_occSymbol != null && _unDone)
            {
                _occSymbol.Dispose();
            }
            base.Dispose();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs e)
        {
            // The occurrence copies the created renderable's Name.
            _occSymbol = new OccNSymbol(_drawing, false) { Name = e.CreatedObject.Name };
            _drawing.AddOccurrence(_occSymbol);

            _occSymbol.AddRenderable(e.CreatedObject, _parentNode);
            _occSymbol.AssignLayer();

            Finish();
        }


        public override void Undo()
        {
            _occSymbol.DetachGraphics();
            _drawing.RemoveOccurrence(_occSymbol);

            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occSymbol);
            _occSymbol.AttachGraphics(null);

            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            return new CmdN2DImportSymbol(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
