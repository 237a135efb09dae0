/*
 * Moves a picked object so that one of its points meets a target point, using an interactive
 * point-to-point operator. Execute only attaches the operator. The work is done in
 * Op_StageFinished once the operator reports stage 2. At that point one translation command is
 * built for each affected occurrence, and all of them are run as one multi-command. That
 * multi-command is what Undo and Redo replay.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPointToPoint : CmdD3DBase<BaseGraphOccWsp>
    {
        Op3DPointToPoint _opWorker;
        CmdOccMultiCmdHandler _multiCmd;
        public CmdD3DPointToPoint(FlexDesigner workspace, BaseOccurrence occurrence)
            : base(workspace, occurrence)
        {
        }
        #region Overrides of CmdD3DBase<BaseGraphOccWsp>

        public override void Execute()
        {
            base.Execute();

            // The operator orbits on Shift when the command runs in the Command environment, and
            // tracks the joystick otherwise.
            _opWorker = new Op3DPointToPoint(_organizer.CurrentView);
            _opWorker.StageFinished += new OpStageFinishedEventHandler(Op_StageFinished);
            _opWorker.OrbitOnShift = IsInEnvironment(CmdRunEnv.Command);
            _opWorker.TrackJoystick = !_opWorker.OrbitOnShift;
        }

        public override void Undo()
        {
            // Relies on _multiCmd, which only exists once the operator has reached stage 2.
            base.Undo();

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
            if (_multiCmd != null)
                _multiCmd.Dispose();
            base.Dispose();
        }
        /// <summary>
        /// Ends the operator early; no transforms are made if stage 2 was never reached.
        /// </summary>
        public override void Break()
        {
            _opWorker.Detach();
            _opWorker.Dispose();
            _opWorker = null;
            base.Break();
        }

        public override object Clone()
        {
            return new CmdD3DPointToPoint(_organizer as FlexDesigner, Occurrence);
        }
        #endregion

        protected override string LrsKeyBase
        {
            get { return "csdKpt2Ktp"; }
        }

        private void Op_StageFinished(object sender, OpStageEventArgs e)
        {
            Stage = e.StageID;

            // Stages 0 and 1 only record progress. From stage 2 onward the picked object and the
            // translation are used.
            if (e.StageID < 2)
                return;

            Occurrence = _organizer.GetOccurrenceByRndr(_opWorker.Object) as BaseGraphOccWsp;

            System.Collections.Generic.List<BaseOccurrence> list = new System.Collections.Generic.List<BaseOccurrence>();

            // For an assembly subpart, every graph occurrence that belongs to its master assembly
            // is moved. Any other occurrence is moved alone.
            if (Occurrence.IsAssemblySubpart())
            {
                foreach (var item in _organizer.GetSlavedOccs(Occurrence.GetMasterAssembly(), RelationType.BelongsToAssembly))
                {
                    if (item is BaseGraphOccWsp)
                        list.Add(item);
                }
            }
            else list.Add(Occurrence);

            _multiCmd = new CmdOccMultiCmdHandler(_organizer, true, true);

            foreach (BaseOccurrence item in list)
            {
                // For a subpart, the transform is taken from the parent part's renderable.
                var renderable = ((item is OccSubPart)
                                ? ((item as OccSubPart).GetParentPart() as BaseGraphOccWsp).GetRenderable()
                                : ((item as BaseGraphOccWsp).GetRenderable())) as ITransformRenderable;

                // Each transform command gets the translation part of the operator's matrix
                // multiplied by the item's current matrix.
                MathLib.Vector3 orientation = (_opWorker.Translation * renderable.Transform.Matrix).Translation;

                CmdD3DTransform cmdTr = new CmdD3DTransform(_organizer, item as BaseGraphOccWsp,
                    orientation, TransformTypeDesigner.Translation, false, false, true);

                _multiCmd.AddCommand(cmdTr);
            }

            _multiCmd.Execute();

            // The operator is released after the moves are applied, and the command then finishes.
            _opWorker.Detach();
            _opWorker.Dispose();
            _organizer.CurrentView.Render();
            Finish();
        }
    }
}
