/*
 * Makes the ellipse from the inherited three-point ellipse command a drawing occurrence that can
 * be undone and redone. The base command's object-created callback wraps the produced renderable
 * in a new OccNEllipse. It registers the ellipse with the drawing, attaches the renderable beneath
 * the parent, assigns a layer and finishes. Undo and Redo then move that single occurrence out of
 * and back into the drawing, rendering the current view after each.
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
    public class CmdN2DDrawEllipseBy3 : Cmd2DDrawEllipseBy3
    {
        Flex2DDrawing _drawing;
        IRenderable _parent;
        OccNEllipse _occEllipse;

        /// <summary>
        /// Uses FlexColor.Invalid as the colour when _drawing is null.
        /// </summary>
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        public OccNEllipse CreatedOccurrence
        {
            get { return _occEllipse; }
        }

        public CmdN2DDrawEllipseBy3(Flex2DDrawing drawing, IRenderable parent)
            : base(drawing.CurrentView, parent)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            // Only an existing occurrence with _unDone set is disposed here; one still in the
            // drawing is not.
            if (_occEllipse != null)
            {
                if (_unDone)
                    _occEllipse.Dispose();
            }

            base.Dispose();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            _occEllipse = new OccNEllipse(_drawing);
            _drawing.AddOccurrence(_occEllipse);
            _occEllipse.AddRenderable(e.CreatedObject, _parent);
            _occEllipse.AssignLayer();
            // Assigned ahead of Finish so callers see the entity and CreatedOccurrence as soon as
            // the command completes.
            _CreatedEntity = e.CreatedObject;
            
            Finish();
        }

        public override void Undo()
        {
            // Relies on _occEllipse having been set by the creation callback. The render shows the
            // ellipse gone immediately.
            _occEllipse.DetachGraphics();
            _drawing.RemoveOccurrence(_occEllipse);
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occEllipse);
            // A null argument is passed here instead of the stored parent.
            _occEllipse.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            // The copy has no occurrence of its own and uses the current view's scene as parent,
            // not _parent.
            return new CmdN2DDrawEllipseBy3(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
