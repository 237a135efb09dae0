/*
 * Wraps a curve drawn by the inherited 2D NURBS command in a nailboard spline occurrence of a
 * drawing, with undo and redo. Once the base operator reports the created renderable,
 * ObjectCreated builds the occurrence, registers it with the drawing, attaches the renderable
 * under _parent, assigns a layer and finishes the command. Undo and Redo take that one occurrence
 * out of the drawing and put it back, and each re-renders the current view.
 */
using QUADATO.Harness.Core.Relations;

using QUADATO.Harness.Graphics.GraphicsControls;

using OpCreateEventArgs = QUADATO.Harness.Graphics.Operators.OpCreateEventArgs<QUADATO.Harness.Graphics.Renderables.Common.IRenderable>;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Actuator.Commands.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DDrawSpline : Cmd2DDrawNurbsCurve
    {
        private Flex2DDrawing _drawing = null;
        private IRenderable _parent = null;

        private OccNSpline _occSpline = null;

        /// <summary>
        /// Yields FlexColor.Invalid when _drawing is null, which it is before the constructor body
        /// runs.
        /// </summary>
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        public OccNSpline CreatedOccurrence => _occSpline;

        public CmdN2DDrawSpline(Flex2DDrawing drawing, IRenderable parent) : base(drawing.CurrentView, parent)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            if (_occSpline != null && _unDone)
            {
                _occSpline.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Each call replaces _occSpline, so CreatedOccurrence and Undo refer only to the
        /// occurrence from the latest call.
        /// </summary>
        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs e)
        {
            _occSpline = new OccNSpline(_drawing);
            _drawing.AddOccurrence(_occSpline);

            _occSpline.AddRenderable(e.CreatedObject, _parent);
            _occSpline.AssignLayer();

            _CreatedEntity = e.CreatedObject;

            Finish();
        }


        public override void Undo()
        {
            _occSpline.DetachGraphics();
            _drawing.RemoveOccurrence(_occSpline);

            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occSpline);
            _occSpline.AttachGraphics(null);

            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            // The new command is parented to the current view's scene.
            return new CmdN2DDrawSpline(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
