/*
 * Lets the user pick a nailboard occurrence and adds the sub harness it belongs to to the
 * nailboard's selection set. Execute stops other commands, starts a selection operator limited by
 * FilterOcc and shows an abort action. A non-null pick or the abort action both end in Break.
 * Break cancels the operator and wakes the commands that were suspended.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// Pilih sub harness dari nailboard terbuka
    /// </summary>
    public class CmdN2DSelectSubHarness : BaseActionCmdSimplePlus
    {
        private FlexNailboard _nailboard;
        private QUADATO.Harness.Common.Actions.Action _actAbort;

        public CmdN2DSelectSubHarness(FlexNailboard nailboard) : base(nailboard.CurrentView)
        {
            _repeatable = false;
            _nailboard = nailboard;
        }
        public override void Execute()
        {
            base.Execute();
            _invoker.KillAllRunningAndSuspendedCommands(this);

            // The predicate keeps the operator from offering occurrences that have no sub harness.
            _OpWorker = new OpN2DSelectSubHarness(_nailboard, new Predicate<BaseOccurrence>(FilterOcc));
            (_OpWorker as OpN2DSelectSubHarness).OccHrnsSelected += new OpN2DSelectSubHarness.OpSelectOccEventHandler(CmdN2DSelectSubHarness_OccHrnsSelected);
            (_OpWorker as OpN2DSelectSubHarness).ConnectToSelectOcc();

            // Shows the abort action registered in SetUpActions.
            DoShowActions();
        }
        public override void Break()
        {
            CancelOps();

            // The operator is cancelled before the base break runs. Suspended commands are woken
            // only when an invoker is set.
            base.Break();
            if (_invoker != null)
            {
                _invoker.AwakeSuspendCommands(this);
            }
        }

        #region ICloneable Members

        public override object Clone()
        {
            return null;
        }

        #endregion

        #region ActionCommand
        protected override void SetUpActions()
        {
            // The abort action is added to the provider before the base setup runs.
            _actAbort = BaseActionCmd.CreateAbortAction();
            _actAbort.Execute += new EventHandler(ActAbort_Execute);                
            _ActionListProvider.AddAction(_actAbort);

            base.SetUpActions();
        }
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // The empty list exposes no actions beyond those registered in SetUpActions.
            return new List<ActionControlBase>();
        }
        #endregion
        #region Event Handlers
        //Hati-hati event ini akan dipublish dari engine drawing.
        void CmdN2DSelectSubHarness_OccHrnsSelected(object sender, OpSelectOccEventArgs<IDrawingOccurrence> e)
        {
            // A null selection leaves the command running and waiting for another pick.
            if (e.SelectedOcc != null)
            {
                 // The cast depends on FilterOcc having passed only nailboard occurrences. A null
                 // sub harness is not added, but the command still breaks.
                 OccNSubHarness occSubHarness = (e.SelectedOcc as OccBaseNailboard).GetSubHarness();
                if (occSubHarness != null)
                {
                    _nailboard.SelectSet.Add(occSubHarness);
                }
                Break();
            }
        }

        private void ActAbort_Execute(object sender, EventArgs e)
        {
            Break();
        }
        private bool FilterOcc(BaseOccurrence occ)
        {
            OccBaseNailboard occBase = occ as OccBaseNailboard;
            // Rejects occurrences that are not nailboard occurrences and those without a sub
            // harness.
            return occBase != null && occBase.GetSubHarness() != null;
        }
        #endregion
    }
}
