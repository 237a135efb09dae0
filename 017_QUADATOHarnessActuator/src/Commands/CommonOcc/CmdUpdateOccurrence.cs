/*
 * Undoable command that calls Update on a target on Redo, on Undo or on both, as chosen by
 * DoUpdateOn flags. Execute breaks off when the active session has the target scheduled for
 * deletion.
 */
namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.Settings;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.Core.Commands.SessionMessaging;
    using QUADATO.Harness.Core.Utils;

    /// <summary>
    /// Update target according to parameter doUpdate
    /// </summary>
    public class CmdUpdateOccurrence : CmdBasePointOcc
    {
        private readonly DoUpdateOn _doUpdate;
        private readonly IUpdatable _target;

        public CmdUpdateOccurrence(FlexBaseOrganizer org, IUpdatable obj2update, DoUpdateOn doUpdate) : base(org)
        {
            _target = obj2update;    
            _doUpdate = doUpdate;
        }

        IUpdatable Target
        {
            get { return _target; }
        }

        public DoUpdateOn DoUpdate
        {
            get { return _doUpdate; }
        }

        public override void Execute()
        {
            base.Execute();

            GetActiveSession();
            if (ActiveSession != null &&
                ActiveSession.IsOccScheduledForDelete(((BaseOccurrence)Target).ID))
            {
                Break();
                return;
            }

            // Execute applies only the Redo-side update, so with just the Undo flag set nothing is
            // updated now.
            Redo();
            Finish();
        }

        public override void Redo()
        {
            // TestFlag checks the Redo bit of the flag value, so a value with both bits set
            // updates in either direction.
            if ((Target != null) && Utils.TestFlag((int)_doUpdate, (int)DoUpdateOn.Redo))
            {
                Target.Update();
            }
            base.Redo();
        }

        public override void Undo()
        {
            if ((Target != null) && Utils.TestFlag((int)_doUpdate, (int)DoUpdateOn.Undo))
            {
                Target.Update();
            }
            base.Undo();
        }
    }
}
