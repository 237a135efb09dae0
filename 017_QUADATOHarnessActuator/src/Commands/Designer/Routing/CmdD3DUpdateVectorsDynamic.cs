namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    using System.Collections.Generic;
    using ProjectCore;
    using ProjectCore.Occurrences.Designer;
    using Commands.BaseCommands;
    using QUADATO.Harness.ProjectCore;

    /// <summary>
    /// Updates the start and end vectors of the given slaved paths
    /// that are not scheduled for deletion.
    /// </summary>
    public class CmdD3DUpdateVectorsDynamic : BasePointCommand
    {
        #region Private fields

        private FlexDesigner _wsp;
        private readonly IEnumerable<string> _slavedPathsID;

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of CmdD3DUpdateVectorsDynamic.
        /// </summary>
        public CmdD3DUpdateVectorsDynamic(FlexDesigner wsp, IEnumerable<string> slavedPathsID)
            : base(wsp.CurrentView, null)
        {
            _wsp = wsp;
            _slavedPathsID = slavedPathsID;
        }

        #endregion
        #region CommandBase Implementation

        /// <summary>
        /// See <see cref="CommandBase.Execute()"/> for more details.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // The active session is fetched before Redo, since IsOccDeleted reads it to skip paths
            // that are scheduled for deletion.
            GetActiveSession();

            Redo();

            Finish();
        }

        /// <summary>
        /// See <see cref="CommandBase.Undo()"/> for more details.
        /// </summary>
        public override void Undo()
        {
            // Undo changes nothing here: the vectors are derived from point positions, so they are
            // recomputed whenever the points move.
            base.Undo();
        }

        /// <summary>
        /// See <see cref="CommandBase.Redo()"/> for more details.
        /// </summary>
        public override void Redo()
        {
            base.Redo();

            foreach (string pathID in _slavedPathsID)
            {
                // Paths that are already scheduled for deletion are skipped so their vectors are
                // not refreshed.
                if (IsOccDeleted(pathID))
                    continue;
                
                var p = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.
                    FindInstance(pathID) as OccControlPath;
                // IDs that no longer resolve, or that resolve to something other than a control
                // path, are ignored.
                if (p != null)
                    p.SetStartEndVectors(true);
            }
        }

        public override object Clone()
        {
            return null;
        }

        #endregion

        #region Private methods

        private bool IsOccDeleted(string id)
        {
            // With no active session, nothing counts as deleted and every path is updated.
            if (ActiveSession == null)
            {
                return false;
            }

            return ActiveSession.IsOccScheduledForDelete(id);
        }

        #endregion
    }
}
