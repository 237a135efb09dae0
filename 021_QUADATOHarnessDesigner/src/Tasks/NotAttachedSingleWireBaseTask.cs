/*
 * Shared base for tasks raised when a wire is not attached at a node. It names the node in the
 * message, keeps the node's ID, and makes that ID the only entry of the select set.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
  internal abstract class NotAttachedSingleWireBaseTask : OccTaskInfo
  {
    protected static readonly string _lrs = Singleton<LRS>.Instance["Project", "task_notattachedwire", "task_notattachedwire"];
    protected string _nodeID;

    public NotAttachedSingleWireBaseTask(
      BaseOccurrence wire,
      OccNode node)
      : base(wire, TaskInfo.ComposeMessage(NotAttachedSingleWireBaseTask._lrs, node.Name))
    {
      this._nodeID = node.ID;
      this.Type = TASK_TYPE.NOT_CONNECTED;
      // Clearing first leaves the node as the sole selection target for this task.
      this.IDForSelectSet.Clear();
      this.IDForSelectSet.Add(this._nodeID);
    }

    /// <summary>
    /// Appending the node ID keeps tasks for the same wire at different nodes distinct.
    /// </summary>
    public override string GetHashString() => base.GetHashString() + this._nodeID;

    public override void OnDoubleClick(CommandInvoker ci)
    {
      // If the node no longer exists or is not an OccNode, the double-click does nothing.
      if (!(SelfControler<BaseOccurrence>.FindInstance(this._nodeID) is OccNode linkedOcc))
        return;
      this.FitOnConnectedEntity(linkedOcc);
    }
  }
}
