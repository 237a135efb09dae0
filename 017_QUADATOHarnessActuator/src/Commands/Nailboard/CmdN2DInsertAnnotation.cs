/*
 * Turns an annotation placed by the inherited 2D command into a nailboard annotation occurrence of
 * a drawing, optionally clipped to another occurrence, and makes it undoable. The occurrence is
 * created when a step finishes, while ObjectCreated only adds the clip relation and finishes, so
 * the step must come first. Undo first snapshots the clip relations if the annotation is clipped.
 * Redo restores them before putting the occurrence back.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;

using OpCreateEventArgs = QUADATO.Harness.Graphics.Operators.OpCreateEventArgs<QUADATO.Harness.Graphics.Renderables.Common.IRenderable>;
using OpStageEventArgs = QUADATO.Harness.Graphics.Operators.OpStageEventArgs;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DInsertAnnotation : Cmd2DInsertAnnotation
    {
        private Flex2DDrawing _drawing = null;
        private IRenderable _parent = null;

        private OccNAnnotation _occAnnotation = null;

        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        /// <summary>
        /// The annotation font comes from the drawing's current display configuration at
        /// construction time; drawing must not be null because it is dereferenced here.
        /// </summary>
        public CmdN2DInsertAnnotation(Flex2DDrawing drawing, IRenderable parent) : base(drawing.CurrentView, parent, drawing.CurrentDisplayConfiguration.Annotation.Font)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            if (_occAnnotation != null && _unDone)
            {
                _occAnnotation.Dispose();
            }
            base.Dispose();
        }

        protected override void Cmd2DCommand_StepFinished(object sender, OpStageEventArgs e)
        {
            base.Cmd2DCommand_StepFinished(sender, e);
            // Reads the renderable from the draw operator after the base step handling has run.
            IRenderable createdRender = _OpDraw.CreatedObject;

            _occAnnotation = new OccNAnnotation(_drawing);
            _drawing.AddOccurrence(_occAnnotation);
            _occAnnotation.AddRenderable(createdRender, _parent);

            _occAnnotation.AssignLayer();
            // Content is updated right after the layer is assigned, once the renderable is in the
            // occurrence.
            _occAnnotation.UpdateContent(true);

            _CreatedEntity = createdRender;
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs e)
        {
            // Relies on _occAnnotation already set by the step handler. The linked occurrence is
            // found from _rndrLink and cast with as, so a non-graphical one arrives as null; it is
            // clipped at index _clpIndex.
            if (IsClipped())
            {
                _occAnnotation.AddClipRelation(_drawing.GetOccurrenceByRndr(_rndrLink) as IDrawingGraphicalOccurrence, _clpIndex, 0);
            }
            Finish();
        }

        /// <summary>
        /// Null until a clipped annotation has been undone once.
        /// </summary>
        private Dictionary<BaseOccurrence, RelSnapshot> _relSnapshot = null;

        public override void Undo()
        {
            if (IsClipped())
            {
                // The snapshot is taken while the occurrence and its relations are still in the
                // drawing, before the detach and removal below.
                _relSnapshot = _drawing.CreateRelationSnaphotOcc(_occAnnotation, new Dictionary<BaseOccurrence, RelSnapshot>(), _drawing);
            }

            _occAnnotation.DetachGraphics();
            _drawing.RemoveOccurrence(_occAnnotation);

            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            if (IsClipped() && _relSnapshot != null)
            {
                // Relations are restored before the occurrence is re-added; with no snapshot
                // taken, only the occurrence and its graphics return.
                _drawing.RestoreRelationSnapshotOcc(_relSnapshot, _drawing);
            }

            _drawing.AddOccurrence(_occAnnotation);
            _occAnnotation.AttachGraphics(null);

            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            return new CmdN2DInsertAnnotation(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
