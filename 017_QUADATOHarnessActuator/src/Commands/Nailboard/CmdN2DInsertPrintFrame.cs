/*
 * Adds a print frame to a 2D drawing as an undoable command. Execute creates the frame, adds it to
 * the drawing, marks it not selectable and adds it to the selection set before finishing.
 * CreatedPrintFrame stays null until Execute has run.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary> N2D BCKDrawing Undo/Redo command to insert print frame. </summary>
    public class CmdN2DInsertPrintFrame : BasePointCommand
    {
        private Flex2DDrawing _drawing;
        private OccNPrintFrame _occPrintFrame;

        public OccNPrintFrame CreatedPrintFrame { get { return _occPrintFrame; } }

        public CmdN2DInsertPrintFrame(Flex2DDrawing drawing) : base(drawing.CurrentView, null)
        {
            _drawing = drawing;
        }

        public override void Execute()
        {
            base.Execute();

            _occPrintFrame = new OccNPrintFrame(_drawing);
            _drawing.AddOccurrence(_occPrintFrame);
            _occPrintFrame.Selectable = false;  // Print frame cannot be selected.
            _drawing.SelectSet.Add(_occPrintFrame);
            Finish();
        }
        public override void Undo()
        {
            // Undo and Redo reuse the instance that Execute created, so Execute must run first.
            // Graphics are detached before the frame leaves the drawing and reattached only after
            // Redo adds it back.
            _occPrintFrame.DetachGraphics();
            _drawing.RemoveOccurrence(_occPrintFrame);
            _drawing.CurrentView.Render();
        }

        public override void Redo()
        {
            _drawing.AddOccurrence(_occPrintFrame);
            _occPrintFrame.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }

        public override object Clone()
        {
            return null;
        }
    }
}
