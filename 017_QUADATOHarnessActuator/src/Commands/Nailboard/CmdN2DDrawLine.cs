/*
 * Wraps the line produced by the inherited line drawing command in an OccNLine held by the
 * drawing. When the base raises object-created, the occurrence is built, added to the drawing, and
 * given the renderable under the parent and a layer. Then Finish completes the command. Undo takes
 * the occurrence's graphics down and unregisters it, Redo restores both, and each re-renders the
 * current view.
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
    public class CmdN2DDrawLine : Cmd2DDrawLine
    {
        Flex2DDrawing _drawing;
        IRenderable _parent;
        OccNLine _occLine;

        /// <summary>
        /// Returns FlexColor.Invalid when no drawing exists.
        /// </summary>
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        public OccNLine CreatedOccurrence
        {
            get { return _occLine; }
        }

        public CmdN2DDrawLine(Flex2DDrawing drawing, IRenderable parent)
            : base(drawing.CurrentView, parent)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            // Disposes the line occurrence only if it was created and _unDone is set.
            if (_occLine != null)
            {
                if (_unDone)
                    _occLine.Dispose();
            }

            base.Dispose();
        }

        public override void Undo()
        {
            // Only usable after the creation callback, which is the sole place _occLine is
            // assigned.
            _occLine.DetachGraphics();
            _drawing.RemoveOccurrence(_occLine);
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occLine);
            // Passes null to the attach call rather than the original parent.
            _occLine.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            _occLine = new OccNLine(_drawing);
            _drawing.AddOccurrence(_occLine);
            _occLine.AddRenderable(e.CreatedObject, _parent);
            _occLine.AssignLayer();
            // Stored before Finish so CreatedOccurrence and the entity are ready when the command
            // completes.
            _CreatedEntity = e.CreatedObject;

            Finish();
        }

        public override object Clone()
        {
            // Returns a new command with no occurrence, parented to the current view's scene
            // instead of _parent.
            return new CmdN2DDrawLine(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
