/*
 * Makes the polygon from the inherited polygon drawing command an OccNPolygon occurrence in the
 * drawing, and supports undoing and redoing it. When the base command signals the object was
 * created, the occurrence is created, registered with the drawing, given the renderable under the
 * parent, layered, and the command finishes. Undo removes the occurrence's graphics and
 * registration, and Redo re-adds both. The view is rendered after each.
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
    public class CmdN2DDrawPolygon : Cmd2DDrawPolygon
    {
        Flex2DDrawing _drawing;
        IRenderable _parent;
        OccNPolygon _occPolygon;

        /// <summary>
        /// Evaluates to FlexColor.Invalid whenever _drawing is null.
        /// </summary>
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        public OccNPolygon CreatedOccurrence
        {
            get { return _occPolygon; }
        }

        public CmdN2DDrawPolygon(Flex2DDrawing drawing, IRenderable parent)
            : base(drawing.CurrentView, parent)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            // Only a created polygon occurrence with _unDone set is disposed; the base dispose
            // runs in every case.
            if (_occPolygon != null)
            {
                if (_unDone)
                    _occPolygon.Dispose();
            }

            base.Dispose();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            _occPolygon = new OccNPolygon(_drawing);
            _drawing.AddOccurrence(_occPolygon);
            _occPolygon.AddRenderable(e.CreatedObject, _parent);
            _occPolygon.AssignLayer();
            // Assigned before Finish so CreatedOccurrence and the entity are available when the
            // command ends.
            _CreatedEntity = e.CreatedObject;

            Finish();
        }

        public override void Undo()
        {
            // Depends on the creation callback having set _occPolygon; it is null before that.
            _occPolygon.DetachGraphics();
            _drawing.RemoveOccurrence(_occPolygon);
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occPolygon);
            // Reattached with null rather than with _parent.
            _occPolygon.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            // The copy starts with no occurrence and uses the current view's scene as parent, not
            // this command's parent.
            return new CmdN2DDrawPolygon(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
