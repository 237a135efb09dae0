/*
 * Runs an undoable update of one control point, found by its ID. Execute looks the point up; if
 * the update mode has the Radius flag, it puts the current radius and the value returned by
 * UpdateRadius(false) into an inner property-change command. It then runs that command and
 * finishes. Undo and Redo run the base point-command step first and then replay the inner command,
 * which reverts or reapplies the radius.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Common;

using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Utils;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Aktualizuje bod změny.
    /// </summary>
    public class CmdD3DUpdateCP : BasePointCommand
    {
        protected FlexDesigner _workspace;
        protected string _cpID;
        protected OccControlPoint.UpdateMode _um;
        protected CmdPropertyChange _propUpdate;

        public CmdD3DUpdateCP(FlexDesigner workspace, string cpID, OccControlPoint.UpdateMode updateMode)
            : base(workspace.CurrentView, null)
        {
            _workspace = workspace;
            _cpID = cpID;
            _um = updateMode;

            // One inner command per instance gathers the changed items; Clone creates a fresh,
            // empty one.
            _propUpdate = new CmdPropertyChange(workspace.CurrentView);
        }

        public override void Undo()
        {
            base.Undo();
            _propUpdate.Undo();
        }
        public override void Redo()
        {
            base.Redo();
            _propUpdate.Redo();
        }

        public override void Execute()
        {
            base.Execute();

            OccControlPoint cp = SelfControler<BaseOccurrence>.FindInstance(_cpID) as OccControlPoint;

            // Only the Radius bit adds an item; other modes leave the inner command with nothing
            // to change.
            if (Utils.TestFlag((int)_um, (int)OccControlPoint.UpdateMode.Radius))
            {
                _propUpdate.AddChangedItem(new ChangedItem(cp, "Radius", cp.Radius, cp.UpdateRadius(false)));
            }
            _propUpdate.Execute();

            this.Finish();
        }

        public override void Dispose()
        {
            _workspace = null;
            _cpID = "";
            _propUpdate.Dispose();

            base.Dispose();
        }

        public override object Clone()
        {
            // Only the workspace, ID and mode are copied, so any recorded radius change stays with
            // this instance.
            return new CmdD3DUpdateCP(_workspace, _cpID, _um);
        }
    }
}
