/*
 * Wraps a rectangle drawn by the inherited 2D command in a nailboard rectangle occurrence, so the
 * drawing owns it and undo can take it out and put it back. The base operator raises ObjectCreated
 * with the new renderable. The handler creates and registers the occurrence, places the renderable
 * under _parent, assigns a layer, records the renderable as _CreatedEntity and calls Finish. Undo
 * and Redo then move the same occurrence out of and into the drawing, and the view is rendered
 * each time.
 */
using QUADATO.Harness.Core.Relations;

using QUADATO.Harness.Graphics.GraphicsControls;

using OpCreateEventArgs = QUADATO.Harness.Graphics.Operators.OpCreateEventArgs<QUADATO.Harness.Graphics.Renderables.Common.IRenderable>;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Actuator.Commands.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DDrawRectangle : Cmd2DDrawRectangle
    {
        private Flex2DDrawing _drawing = null;
        private IRenderable _parent = null;

        private OccNRectangle _occRectangle = null;

        /// <summary>
        /// Falls back to FlexColor.Invalid while _drawing is still null, which is the case before
        /// the constructor body has assigned it.
        /// </summary>
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        public OccNRectangle CreatedOccurrence => _occRectangle;

        public CmdN2DDrawRectangle(Flex2DDrawing drawing, IRenderable parent) : base(drawing.CurrentView, parent)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            if (_occRectangle != null && _unDone)
            {
                _occRectangle.Dispose();
            }
            base.Dispose();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs e)
        {
            _occRectangle = new OccNRectangle(_drawing);
            _drawing.AddOccurrence(_occRectangle);

            _occRectangle.AddRenderable(e.CreatedObject, _parent);
            _occRectangle.AssignLayer();

            _CreatedEntity = e.CreatedObject;

            Finish();
        }


        public override void Undo()
        {
            // Graphics are detached before the occurrence leaves the drawing; Redo reverses this,
            // adding first and attaching second.
            _occRectangle.DetachGraphics();
            _drawing.RemoveOccurrence(_occRectangle);

            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occRectangle);
            _occRectangle.AttachGraphics(null);

            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            // Built on the drawing's current view and its scene, so a clone made after a view
            // change uses the new view rather than the original parent.
            return new CmdN2DDrawRectangle(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
