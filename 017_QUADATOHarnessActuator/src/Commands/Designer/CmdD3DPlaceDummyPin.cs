/*
 * Places one dummy pin occurrence in the designer view, either where the user left-clicks or at a
 * position set beforehand through SetPos. Execute pushes the highlight and select settings, and
 * Finish pops them again. In the interactive path the operator's left-click handler creates the
 * pin and finishes the command; with a preset position Execute does both at once. Undo removes the
 * occurrence and detaches its graphics, and Redo adds it back and reattaches it. Dispose releases
 * the occurrence only when the command is left undone.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Selection;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceDummyPin : CmdD3DBaseWithOp, ICreateOccCommand
    {
        public BaseOccurrence CreatedOccurrence => Occurrence;
        /// <summary>
        /// Read only when _forcePos is set, which only SetPos does.
        /// </summary>
        private Vector3 _pos;
        private bool _forcePos; //if true the overload will be used to create the dummy pin without user interaction
        public CmdD3DPlaceDummyPin(FlexDesigner workspace) : base(workspace, null) { }

        protected override CmdD3DBaseWithOp CloneCommand() { return new CmdD3DPlaceDummyPin(_organizer as FlexDesigner); }

        protected override Base3DOper CreateOperator()
        {
            // With a preset position no operator is built, so no click handler exists that could
            // create a second pin.
            if (!_forcePos)
            {
                OpD3DSimple op = new OpD3DSimple(_organizer as FlexDesigner);
                op.MouseClick_L += op_MouseClick_L;
                return op;
            }
            return null;
        }

        public override void Execute()
        {
            base.Execute();
            // Each push here is matched by the pop in Finish, so the interactive path restores the
            // settings only once a click has finished the command.
            _organizer.HighlightSet.PushSettings();
            _organizer.SelectSet.PushSettings();
            if (_forcePos)
            {
                this.CreateDummyPin(_pos);
                this.Finish();
            }
            else
            {
                // For the interactive pick, both sets get a negative filter with an empty type
                // list.
                _organizer.HighlightSet.FilterType = SelectionFilterType.Negative;
                _organizer.HighlightSet.FilterTypeList = new List<Type>();
                _organizer.SelectSet.FilterType = SelectionFilterType.Negative;
                _organizer.SelectSet.FilterTypeList = new List<Type>();
            }
        }

        public override void Finish()
        {
            _organizer.HighlightSet.PopSettings();
            _organizer.SelectSet.PopSettings();
            base.Finish();
        }

        public override void Undo()
        {
            Occurrence.DetachGraphics();
            this.Designer.RemoveOccurrence(Occurrence);
            base.Undo();
            this.RenderControl();
        }

        public override void Redo()
        {
            Designer.AddOccurrence(Occurrence);
            Occurrence.AttachGraphics(Designer.CurrentView.Scene);
            base.Redo();
            this.RenderControl();
        }

        public override void Dispose()
        {
            // When the command is not undone, the occurrence stays in the designer and is not
            // disposed here.
            if (_unDone) {
                Occurrence?.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Must be called before Execute, so that CreateOperator and Execute take the
        /// non-interactive branch.
        /// </summary>
        public void SetPos(Vector3 pos)
        {
            _pos = pos;
            _forcePos = true;
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            return "csdDummyPin";
        }

        private void CreateDummyPin(Vector3 pos)
        {
            // A new occurrence is created on each call and replaces the reference the command
            // holds.
            Occurrence = new OccDummyPin(_organizer);
            if (this.IsInEnvironment(CmdRunEnv.E3Data))
            { // allign to grid only if the command runs in E3Data environment, i.e. it is a import from E3DataExchange
                pos.z = 0; // Need to be reset due to different handling of mouse events because of disabled measurement
                pos = Math3D.AlignToGrid(pos, Wdsk.GetGridSize());
            }

            ((OccDummyPin)Occurrence).CreateRenderable(pos, _organizer.CurrentView.Scene);
            _organizer.AddOccurrence(Occurrence, true);
            _organizer.CurrentView.Render();
        }

        private void op_MouseClick_L(object sender, FMouseEventArgs e)
        {
            // The click location becomes the pin position, and Finish is called at once, so one
            // click places exactly one pin.
            Point3 pt = e.ClipLoc;
            this.CreateDummyPin(pt);
            this.Finish();
        }
    }
}
