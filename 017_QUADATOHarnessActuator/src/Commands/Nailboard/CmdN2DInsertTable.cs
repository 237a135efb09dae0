/*
 * Inserts a table on a 2D drawing and wraps it in an OccNTable occurrence. The base command drives
 * placement, either from user input or from preset corners and counts. When the created renderable
 * arrives, the occurrence is registered on the drawing, given the renderable under the parent and
 * a layer, and the command finishes. Undo and Redo take the occurrence and its graphics off the
 * drawing and put them back, rendering the current view each time.
 */
namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    using QUADATO.Harness.Actuator.Commands.Common2D;
    using QUADATO.Harness.Actuator.Commands.Lib2D;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

    public class CmdN2DInsertTable : Cmd2DInsertTable
    {
        private Flex2DDrawing _drawing;
        private IRenderable _parent;
        private OccNTable _occTable;

        /// <summary>
        /// Falls back to FlexColor.Invalid when there is no drawing.
        /// </summary>
        protected override FlexColor BackgroundColor => _drawing?.BackgroundColor ?? FlexColor.Invalid;

        public OccNTable CreatedOccurrence => _occTable;

        public CmdN2DInsertTable(Flex2DDrawing drawing, IRenderable parent) : base(drawing.CurrentView, parent, FlexProject.CurrentProject.Settings.DefaultTextFont2D)
        {
            _drawing = drawing;
            _parent = parent;
        }

        /// <summary>
        /// Presets both corners and the row and column counts, and sets _placeTableWithoutUserInput
        /// so that the base has all it needs for placement.
        /// </summary>
        public CmdN2DInsertTable(Flex2DDrawing drawing, IRenderable parent, Point3 startPoint, Point3 endPoint, int rowsCount, int colsCount) : this(drawing, parent)
        {
            _startPoint = startPoint;
            _endPoint = endPoint;
            _rowsCount = rowsCount;
            _colsCount = colsCount;
            _placeTableWithoutUserInput = true;
        }

        public override void Dispose()
        {
            // The occurrence is disposed only while the command stands undone; otherwise it is
            // still registered on the drawing.
            if (_occTable != null && _unDone)
            {
                _occTable.Dispose();
            }

            base.Dispose();
        }

        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            // The occurrence is registered before the renderable is attached, and the layer is
            // assigned only after the renderable is attached.
            _occTable = new OccNTable(_drawing);
            _drawing.AddOccurrence(_occTable);
            _occTable.AddRenderable(e.CreatedObject, _parent);
            _occTable.AssignLayer();
            _CreatedEntity = e.CreatedObject;
            Finish();
        }

        public override void Undo()
        {
            // Undo keeps _occTable so that Redo can add the same occurrence back and reattach its
            // graphics.
            _occTable.DetachGraphics();
            _drawing.RemoveOccurrence(_occTable);
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occTable);
            _occTable.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            // The clone parents to the current view's scene rather than to the parent given to
            // this command.
            return new CmdN2DInsertTable(_drawing, _drawing.CurrentView.Scene);
        }
    }
}
