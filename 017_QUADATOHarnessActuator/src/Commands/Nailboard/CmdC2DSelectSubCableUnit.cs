using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// Interactive selection of the subcable unit of a 2D drawing, showing logical and physical 2D view
    /// <remarks> this command is currently exposed by the ribbon bar, the command look (visibility) is only controlled by the command invoker 
    ///  </remarks>
    /// </summary>
    public class CmdC2DSelectSubCableUnit : BaseActionCmdSimplePlus
    {
        #region Fields
        private FlexCableDrawing _cableDrawing;
        private QUADATO.Harness.Common.Actions.Action _actAbort;
        #endregion

        #region Constructor
        /// <summary>
        /// Not repeatable; the drawing's current view hosts the command.
        /// </summary>
        public CmdC2DSelectSubCableUnit(FlexCableDrawing cableDrawing)
            : base(cableDrawing.CurrentView)
        {
            this._repeatable = false;
            this._cableDrawing = cableDrawing;
        }


        #endregion

        #region ICommand Implementation
        public override void Execute()
        {
            base.Execute();
            // Ends or suspends all other commands so only this selection operator handles clicks;
            // Break wakes the suspended ones again.
            _invoker.KillAllRunningAndSuspendedCommands(this);
            #region Operator Creation
            // Create object operator
            _OpWorker = new OpC2DSelectSubCableUnit(_cableDrawing, FilterOcc);
            ((OpC2DSelectSubCableUnit)_OpWorker).OccHrnsSelected += this.CmdC2DSelectSubCableUnit_OccCableUnitSelected;
            ((OpC2DSelectSubCableUnit)_OpWorker).ConnectToSelectOcc();
            #endregion

            DoShowActions();
        }

        public override void Break()
        {
            CancelOps();
            base.Break();

            // inform the invoker about breaking this command
            if (_invoker != null)
            {
                // Resumes commands suspended when this one started.
                _invoker.AwakeSuspendCommands(this);
            }
        }

        /// <summary>
        /// Cloning is not supported; callers get null.
        /// </summary>
        public override object Clone()
        {
            return null;
        }
        #endregion

        #region Setup Actions
        protected override void SetUpActions()
        {
            _actAbort = BaseActionCmd.CreateAbortAction();
            _actAbort.Execute += new EventHandler(this.ActAbort_Execute);
            _ActionListProvider.AddAction(_actAbort);

            base.SetUpActions();
        }

        /// <summary>
        /// No actions are exposed in the ribbon for this command.
        /// </summary>
        protected override List<QUADATO.Harness.Core.Common.ActionControlBase> CreateExposedActionList()
        {
            return new List<Core.Common.ActionControlBase>();
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Any hit with a cable unit ends the command; a hit whose occurrence has no cable unit
        /// also ends it without selecting. A null selection keeps the command running.
        /// </summary>
        private void CmdC2DSelectSubCableUnit_OccCableUnitSelected(object sender, OpSelectOccEventArgs<IDrawingOccurrence> e)
        {
            if (e.SelectedOcc != null)
            {
                // Get the cable unit from the selceted occurrence and select it
                OccCCableUnit occCableUnit = e.SelectedOcc.GetCableUnit();
                if (occCableUnit != null)
                {
                    // Get the index of subcable unit
                    int index = e.SelectedOcc.GetSubCableUnitIndex();
                    // Set the index to forced subcable unit index only in 3D when doing second incabel on a pin
                    occCableUnit.ForcedSubCableUnitIdx = index;

                    // The cable unit is selected only after its forced sub cable unit index is
                    // set, so listeners on the select set see the chosen index.
                    _cableDrawing.SelectSet.Add(occCableUnit);

                    this.Break();
                    return;
                }
                this.Break();
            }
        }

        private void ActAbort_Execute(object sender, System.EventArgs e)
        {
            this.Break();
        }
        #endregion

        #region Filter Function
        /// <summary>
        /// Only drawing occurrences that belong to a cable unit can be picked.
        /// </summary>
        private bool FilterOcc(BaseOccurrence occ)
        {
            if (occ is IDrawingOccurrence iDrawOcc &&
                iDrawOcc.GetCableUnit() != null)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
