/*
 * Switches the customized-strip-length flag on one OccNode as an undoable command. The node is
 * kept by ID, and Execute, Undo and Redo each look it up again through SelfControler before
 * changing it. Execute saves the current strip length and flag before the change so that Undo can
 * write them back, and Undo and Redo both raise a UI refresh event afterwards.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public class CmdD3DCustomizeStripLength : BasePointCommand
  {
    private string _nodeID;
    private bool _customized;
    private bool _oldCustomized;
    private ValueHolder _oldStripLengthValue;

    /// <summary>
    /// Only the node's ID is kept, and a null node leaves _nodeID unset.
    /// </summary>
    public CmdD3DCustomizeStripLength(OccNode node, bool customized)
    {
      _customized = customized;
      if (node != null)
      {
        _nodeID = node.ID;
      }
    }

    public override void Execute()
    {
      base.Execute();
      var occ = SelfControler<BaseOccurrence>.FindInstance(_nodeID) as OccNode;
      // When no OccNode has the stored ID, the command breaks before anything is saved or changed.
      if (occ == null)
      {
        Break();
        return;
      }

      // The clone is taken before the flag changes, so it holds the strip length that was in force
      // when Execute ran.
      _oldStripLengthValue = occ.StripLength.Clone();
      _oldCustomized = occ.CustomizeStripLength;

      occ.CustomizeStripLength = _customized;

      Finish();
    }

    public override void Undo()
    {
      base.Undo();
      var occ = SelfControler<BaseOccurrence>.FindInstance(_nodeID) as OccNode;

      occ.CustomizeStripLength = _oldCustomized;
      // The saved strip length is written back only when the restored flag is true.
      if (occ.CustomizeStripLength)
      {
        occ.StripLength = _oldStripLengthValue;
      }

      Singleton<EventProvider>.Instance.Invoke(NamedEvents.UI_RefreshNeeded, this);
    }

    public override void Redo()
    {
      base.Redo();
      var occ = SelfControler<BaseOccurrence>.FindInstance(_nodeID) as OccNode;
      
      occ.CustomizeStripLength = _customized;
      if (occ.CustomizeStripLength)
      {
        occ.StripLength = _oldStripLengthValue;
      }
      
      Singleton<EventProvider>.Instance.Invoke(NamedEvents.UI_RefreshNeeded, this);
    }

    public override object Clone()
    {
      return null;
    }
  }
}
