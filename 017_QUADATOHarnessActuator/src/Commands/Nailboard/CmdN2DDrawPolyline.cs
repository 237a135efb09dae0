/*
 * Turns a polyline drawn by the inherited 2D drawing command into a nailboard polyline occurrence
 * in a drawing, and makes that step undoable. When the base operator reports the created
 * renderable, an occurrence is built and registered with the drawing. It then receives the
 * renderable and a layer, and the command finishes. Undo detaches the graphics before removing the
 * occurrence, Redo adds it back before reattaching, and both re-render the current view.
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
    public class CmdN2DDrawPolyline : Cmd2DDrawPolyline
    {
        private Flex2DDrawing _drawing = null;
        private IRenderable _parent = null;

        private OccNPolyline _occPolyline = null;

        /// <summary>
        /// _drawing is null until the constructor body runs, so a read before then, such as one
        /// from the base constructor, yields FlexColor.Invalid.
        /// </summary>
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        /// <summary>
        /// Null until ObjectCreated has run.
        /// </summary>
        public OccNPolyline CreatedOccurrence => _occPolyline;

        public CmdN2DDrawPolyline(Flex2DDrawing drawing, IRenderable parent) : base(drawing.CurrentView, parent)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            // The occurrence is disposed only if one was created and _unDone is set; otherwise it
            // is left as is.
            if (_occPolyline != null && _unDone)
            {
                _occPolyline.Dispose();
            }
            base.Dispose();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs e)
        {
            _occPolyline = new OccNPolyline(_drawing);
            _drawing.AddOccurrence(_occPolyline);

            _occPolyline.AddRenderable(e.CreatedObject, _parent);
            _occPolyline.AssignLayer();

            _CreatedEntity = e.CreatedObject;

            Finish();
        }


        public override void Undo()
        {
            _occPolyline.DetachGraphics();
            _drawing.RemoveOccurrence(_occPolyline);

            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occPolyline);
            _occPolyline.AttachGraphics(null);

            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            // The clone is parented to the current view's scene, not to the _parent this command
            // was given.
            return new CmdN2DDrawPolyline(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
