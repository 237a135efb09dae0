/*
 * Wraps the circle made by the inherited radius-based drawing command in an OccNCircle that
 * belongs to the drawing. The base command's object-created callback drives it. The occurrence is
 * created, added to the drawing, given the new renderable under the parent, and assigned a layer,
 * and then Finish ends the command. Undo detaches and unregisters that occurrence, and Redo
 * registers and reattaches it. Both then redraw the current view.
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
    public class CmdN2DDrawCircleByR : Cmd2DDrawCircleByR
    {
        Flex2DDrawing _drawing;
        IRenderable _parent;
        OccNCircle _occCircle;

        /// <summary>
        /// Reads the drawing's background colour, or FlexColor.Invalid if there is no drawing.
        /// </summary>
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        public OccNCircle CreatedOccurrence
        {
            get { return _occCircle; }
        }

        public CmdN2DDrawCircleByR(Flex2DDrawing drawing, IRenderable parent)
            : base(drawing.CurrentView, parent)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            // Disposes the occurrence only if one was created and _unDone is set; the base is
            // disposed in every case.
            if (_occCircle != null)
            {
                if (_unDone)
                    _occCircle.Dispose();
            }

            base.Dispose();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            _occCircle = new OccNCircle(_drawing);
            _drawing.AddOccurrence(_occCircle);
            _occCircle.AddRenderable(e.CreatedObject, _parent);
            _occCircle.AssignLayer();
            // Recorded before Finish so the finished command already exposes the new entity and
            // CreatedOccurrence.
            _CreatedEntity = e.CreatedObject;

            Finish();
        }

        public override void Undo()
        {
            // Only valid after the creation callback, because _occCircle stays null until then.
            _occCircle.DetachGraphics();
            _drawing.RemoveOccurrence(_occCircle);
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occCircle);
            // Reattaches with a null argument, not _parent.
            _occCircle.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            // Builds a fresh command with no occurrence. It hangs new shapes under the current
            // view's scene instead of the original parent.
            return new CmdN2DDrawCircleByR(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
