/*
 * Inserts text on a 2D drawing and wraps it in an OccNText occurrence. After the base command
 * places the text, the created renderable is attached to a new occurrence registered on the
 * drawing, a layer is assigned, and the command finishes. Undo and Redo take the occurrence and
 * its graphics off the drawing and put them back, and Dispose frees the occurrence only while the
 * command stands undone.
 */
namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    using QUADATO.Harness.Actuator.Commands.Lib2D;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Graphics.NonInclude;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

    public class CmdN2DInsertText : Cmd2DInsertText
    {
        private Flex2DDrawing _drawing;
        private IRenderable _parent;
        private OccNText _occText;

        protected override FlexColor BackgroundColor
        {
            get
            {
                // Falls back to FlexColor.Invalid when there is no drawing.
                return _drawing?.BackgroundColor ?? FlexColor.Invalid;
            }
        }

        public CmdN2DInsertText(Flex2DDrawing drawing, IRenderable parent) : base(drawing.CurrentView, parent, FlexProject.CurrentProject.Settings.DefaultTextFont2D)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            // While the command stands done, the occurrence stays registered on the drawing, so it
            // is not disposed.
            if (_occText != null && _unDone)
            {
                _occText.Dispose();
            }

            base.Dispose();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            // The occurrence is registered before it receives the renderable under _parent, and
            // the layer is assigned after that.
            _occText = new OccNText(_drawing);
            _drawing.AddOccurrence(_occText);
            _occText.AddRenderable(e.CreatedObject, _parent);
            _occText.AssignLayer();
            _CreatedEntity = e.CreatedObject;
            Finish();
        }

        public override void Undo()
        {
            // Graphics are detached before the occurrence leaves the drawing, and Redo reverses
            // this order.
            _occText.DetachGraphics();
            _drawing.RemoveOccurrence(_occText);
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occText);
            _occText.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            // The clone parents to the current view's scene, not to the parent originally given.
            return new CmdN2DInsertText(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
