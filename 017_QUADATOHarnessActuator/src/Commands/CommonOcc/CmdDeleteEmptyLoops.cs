/*
 * Deletes a control path's loops that no longer carry any routed path, as an undoable command that
 * wraps a CmdDeleteOcc.
 */
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public class CmdDeleteEmptyLoops : BasePointCommand
    {
        private FlexBaseOrganizer _organizer;
        private string[] _loopIDs;
        private CmdDeleteOcc _deleteCmd;

        public CmdDeleteEmptyLoops(OccControlPath controlPath)
        {
            _organizer = controlPath.ParentOrganizer;
            // Only loop IDs are captured here; the loops are resolved again when Execute runs.
            _loopIDs = controlPath.GetLoops().Select(l=>l.ID).ToArray();
        }
        public override void Execute()
        {
            // Without an organizer the command is broken off before base.Execute runs.
            if (_organizer == null)
            {
                Break();
                return;
            }
            base.Execute();
            // OfType drops IDs that no longer resolve to an OccLoop.
            var loops = _loopIDs.Select(id => _organizer.GetOccurrenceByID(id)).OfType<OccLoop>().ToList();

            // A loop counts as empty when its virtual leading path has no routed paths. The query
            // is deferred and is evaluated again on each enumeration.
            var empyLoops = loops.Where(l => !l.GetVirtualLeadingPath().GetAllRoutedPaths().Any());
            if (empyLoops.Any())
            {
                _deleteCmd = new CmdDeleteOcc(_organizer);
                _deleteCmd.SetOccurrences(empyLoops);
                _deleteCmd.Execute();
            }

            Finish();
        }

        public override void Undo()
        {
            // _deleteCmd stays null when no loop was empty, so Undo and Redo then only reach the
            // base.
            _deleteCmd?.Undo();
            base.Undo();
        }

        public override void Redo()
        {
            _deleteCmd?.Redo();
            base.Redo();
        }

        public override object Clone()
        {
            return null;
        }

        public override void Dispose()
        {
            CmdSessionManager.Instance.DisposeSession(this);
            _deleteCmd?.Dispose();
            _organizer = null;
                base.Dispose();
        }
    }
}
