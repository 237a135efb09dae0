/*
 * Places the grid made by the inherited grid drawing command into the drawing as an OccNGrid
 * occurrence, and supports undo and redo of that placement. The object-created callback builds the
 * occurrence, registers it, attaches the renderable under the parent, assigns a layer and finishes
 * the command. Unlike the other shapes, the occurrence is not exposed through a public property.
 * Undo and Redo remove and restore it, then re-render the view.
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
    public class CmdN2DDrawGrid : Cmd2DDrawGrid
    {
        Flex2DDrawing _drawing;
        IRenderable _parent;
        OccNGrid _occGrid;

        /// <summary>
        /// Gives FlexColor.Invalid if _drawing is null.
        /// </summary>
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        public CmdN2DDrawGrid(Flex2DDrawing drawing, IRenderable parent)
            : base(drawing.CurrentView, parent)
        {
            _drawing = drawing;
            _parent = parent;
        }

        public override void Dispose()
        {
            // The grid occurrence is disposed only when it exists and _unDone is set.
            if (_occGrid != null)
            {
                if (_unDone)
                    _occGrid.Dispose();
            }

            base.Dispose();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            _occGrid = new OccNGrid(_drawing);
            _drawing.AddOccurrence(_occGrid);
            _occGrid.AddRenderable(e.CreatedObject, _parent);
            _occGrid.AssignLayer();
            // Recorded before Finish so the entity is set when the command ends.
            _CreatedEntity = e.CreatedObject;

            Finish();
        }

        public override void Undo()
        {
            // Assumes _occGrid was created by the callback; it is never assigned elsewhere.
            _occGrid.DetachGraphics();
            _drawing.RemoveOccurrence(_occGrid);
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occGrid);
            // Reattached with null instead of _parent.
            _occGrid.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            // The clone has no grid occurrence and takes the current view's scene as its parent.
            return new CmdN2DDrawGrid(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
