/*
 * Turns the point made by the inherited point drawing command into an OccNPoint occurrence owned
 * by the drawing, with undo and redo. The base command's object-created callback creates the
 * occurrence and adds it to the drawing. It then attaches the new renderable under the parent,
 * assigns a layer and calls Finish. Undo and Redo detach-and-remove or add-and-reattach that one
 * occurrence, then render the current view.
 */
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DDrawPoint : Cmd2DDrawPoint
    {
        Flex2DDrawing _drawing;
        IRenderable _parent;
        OccNPoint _occPoint;

        /// <summary>
        /// Falls back to FlexColor.Invalid for a missing drawing.
        /// </summary>
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        public OccNPoint CreatedOccurrence
        {
            get { return _occPoint; }
        }

        public CmdN2DDrawPoint(Flex2DDrawing drawing, IRenderable parent)
            : base(drawing.CurrentView, parent)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            // The point occurrence is disposed only when present and _unDone is set; otherwise it
            // stays with the drawing.
            if (_occPoint != null)
            {
                if (_unDone)
                    _occPoint.Dispose();
            }

            base.Dispose();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            _occPoint = new OccNPoint(_drawing);
            _drawing.AddOccurrence(_occPoint);
            _occPoint.AddRenderable(e.CreatedObject, _parent);
            _occPoint.AssignLayer();
            // Set ahead of Finish so the completed command exposes the entity and
            // CreatedOccurrence.
            _CreatedEntity = e.CreatedObject;

            Finish();
        }

        public override void Undo()
        {
            // Valid only once the creation callback has assigned _occPoint.
            _occPoint.DetachGraphics();
            _drawing.RemoveOccurrence(_occPoint);
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occPoint);
            // Attaches with null in place of the stored parent.
            _occPoint.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            // The new command carries no occurrence and uses the current view's scene as its
            // parent.
            return new CmdN2DDrawPoint(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
