/*
 * Lets the user pick an occurrence in the designer view and hands the interaction to a
 * face-to-face operator. When the operator's stage finishes, the command applies the operator's
 * new rotation and translation to the picked occurrence. It does this with two transform commands
 * bundled in a multi-command handler, which Undo and Redo later replay. Picking is filtered by
 * Op_ObjectSelecting and CanSelectOcc. An offset text box feeds the operator's Offset. _multiCmd
 * exists only after the finish handler has run.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using Action = QUADATO.Harness.Common.Actions.Action;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DFaceToFace : CmdD3DBase<BaseGraphOccWsp>
    {
        private Op3DFaceToFace _opWorker;
        private CmdOccMultiCmdHandler _multiCmd;
        private Action _actOffsetLbl;
        private Action _actOffsetVal;

        public CmdD3DFaceToFace(FlexDesigner workspace)
            : base(workspace, null)
        { }

        public override void Execute()
        {
            base.Execute();

            _opWorker = new OpD3DFaceToFace(_organizer);
            _opWorker.ObjectSelecting += Op_ObjectSelecting;
            _opWorker.ObjectCreated += Op_ObjectSelected;
            _opWorker.StageFinished += Op_Finished;
            // Shift orbiting follows whether shift was pressed when the command started. Joystick
            // tracking is its opposite, so the two are never on together.
            _opWorker.OrbitOnShift = IsInEnvironment(CmdRunEnv.KEY_SHIFT_PRESSED);
            _opWorker.TrackJoystick = !_opWorker.OrbitOnShift;

            RegisterSelectHighlight(CanSelectOcc, CanSelectOcc);
        }
        public override void Undo()
        {
            base.Undo();

            // _multiCmd is assigned only in Op_Finished, so Undo and Redo rely on the operator
            // stage having finished first.
            _multiCmd.Undo();
            _graphicsControl.Render();
        }
        public override void Redo()
        {
            base.Redo();

            _multiCmd.Redo();
            _graphicsControl.Render();
        }
        public override void Dispose()
        {
            // The null check covers a command disposed before any stage finished, for example
            // after Break.
            if (_multiCmd != null) _multiCmd.Dispose();

            base.Dispose();
        }
        public override void Break()
        {
            // Break releases the operator and the highlight registration before the base teardown.
            // Afterwards actOffsetVal_Execute sees a null operator and does nothing.
            _opWorker.Detach();
            _opWorker.Dispose();
            _opWorker = null;
            UnregisterSelectHighlight();

            base.Break();
        }
        public override object Clone()
        {
            return new CmdD3DFaceToFace(_organizer as FlexDesigner);
        }
        protected override void SetUpActions()
        {
            _actOffsetLbl = new Action();
            _actOffsetLbl.Name = "OffsetLbl";
            _actOffsetLbl.Text = "Offset:";
            _actionListProvider.AddAction(_actOffsetLbl);
            _actOffsetVal = new Action();
            _actOffsetVal.Name = "OffsetVal";
            _actOffsetVal.LRSable = false;
            _actOffsetVal.Execute += actOffsetVal_Execute;
            _actionListProvider.AddAction(_actOffsetVal);
            // The initial text shows zero formatted in the default length unit from the settings.
            _actOffsetVal.Text = ConvertProp.ValueToString(0f, UNIT_CLASS.LENGTH, Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH), int.MaxValue, true);

            base.SetUpActions();
        }
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> retL = base.CreateExposedActionList();
            retL.Add(new ActionControlLabel(_actOffsetLbl, "", "OffsetLbl"));
            retL.Add(ActHelper.CreateTBox(_actOffsetVal, "", "OffsetVal", (TextBoxEvents)7, 64));
            return retL;
        }
        protected override string LrsKeyBase { get { return "Face2Face"; } }
        public override void Finish()
        {
            UnregisterSelectHighlight();
            base.Finish();
        }
        private bool Op_ObjectSelecting(object sender, IRenderable br)
        {
            // Sub-parts are resolved to their parent part, so the disabled-action flag test
            // applies to the whole part. Control points skip that test entirely, and a renderable
            // with no occurrence is refused.
            BaseOccurrence occ = (_organizer as FlexDesigner).GetOccurrenceByRndr(br);
            if (occ is OccSubPart) occ = (occ as OccSubPart).GetParentPart();
            if (occ is OccControlPoint)
                return true;
            return occ != null && !Utils.TestFlag((int)occ.DisabledActions, 3);
        }
        private void Op_ObjectSelected(object sender, OpCreateEventArgs<IRenderable> e)
        {
            // Storing the pick and moving to stage 1 changes CanSelectOcc, so flat cables can now
            // be highlighted.
            Occurrence = _organizer.GetOccurrenceByRndr(e.CreatedObject) as BaseGraphOccWsp;
            Stage = 1;
        }
        private void Op_Finished(object sender, OpStageEventArgs e)
        {
            // The list holds only the picked occurrence, so the loop builds exactly one rotation
            // and one translation command.
            List<BaseOccurrence> occl = new List<BaseOccurrence>();
            occl.Add(Occurrence);

            _multiCmd = new CmdOccMultiCmdHandler(_organizer, true, true, false);
            foreach (BaseOccurrence lOcc in occl)
            {
                if (lOcc is OccSubPart)
                    ((lOcc as OccSubPart).GetParentPart() as BaseGraphOccWsp).GetRenderable();
                else
                    (lOcc as BaseGraphOccWsp).GetRenderable();
                // rotation
                CmdD3DTransform cmdRot = new CmdD3DTransform(_organizer, lOcc as BaseGraphOccWsp, _opWorker.RotationNew, TransformTypeDesigner.Rotation, false, false, true);
                _multiCmd.AddCommand(cmdRot, true);
                // translation
                CmdD3DTransform cmdTrn = new CmdD3DTransform(_organizer, lOcc as BaseGraphOccWsp, _opWorker.TranslationNew, TransformTypeDesigner.Translation, false, false, true);
                _multiCmd.AddCommand(cmdTrn, true);
            }
            // After the transforms run, the operator is detached and disposed, the view is
            // redrawn, and Finish unregisters the highlight.
            _multiCmd.Execute();
            _opWorker.Detach();
            _opWorker.Dispose();
            _organizer.CurrentView.Render();
            Finish();
        }
        private void actOffsetVal_Execute(object sender, EventArgs e)
        {
            if (_opWorker != null)
                _opWorker.Offset = ActHelper.ParseUpdateLength(_actOffsetVal, true);
        }
        protected override bool CanSelectOcc(BaseOccurrence occ)
        {
            // Any occurrence that is not a flat cable passes. A flat cable fails at stage 0. At
            // stage 1 or later it passes unless the picked occurrence is one of its flat points.
            return (Stage > 0 && !GetFlatPointsOf(occ).Contains(Occurrence)) || !occ.ObjectIs<OccFlatCable>();
        }
        private List<BaseOccurrence> GetFlatPointsOf(BaseOccurrence flatCable)
        {
            // Collects the cable's slaved occurrences that implement IFlatPoint, typed as
            // BaseOccurrence.
            return Designer.GetSlavedOccsIs<IFlatPoint, BaseOccurrence>(flatCable);
        }
    }
}
