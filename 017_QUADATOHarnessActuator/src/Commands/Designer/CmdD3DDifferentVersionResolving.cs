/*
 * Lets the user pick placed parts to move to a newer library version, then runs those replacements
 * as one undoable command. CreateExposedActionList fills the supplied control with the items and
 * shows it as a custom action. Execute subscribes to the control's SelectionFinished event, and
 * the handler turns each item marked for update into a replace command from StudioCMDFactory.
 * Replace commands that ran are kept in _cmdList. Undo walks that list backwards and Redo walks it
 * forwards, and Dispose releases those commands together with the control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public class CmdD3DDifferentVersionResolving : CmdD3DBaseWithOpAction
  {
    public delegate void SelectionFinished(object sender, bool controlResult);

    /// <summary>
    /// Contract for the selection UI. This command casts implementations to a Windows Forms Control
    /// to show them and to dispose them, so implementations need to derive from Control.
    /// </summary>
    public interface IActionControl
    {
      event SelectionFinished SelectionFinished;
      List<DifferentVersionItem> GetObjektList();
      void LoadList(List<DifferentVersionItem> objectList);
      FlexBaseOrganizer Organizer { get; set; }
    }

    /// <summary>
    /// One row of the version choice: the part's ID, its current and offered version, and whether
    /// the user asked for the update. IsUpdatable starts as true.
    /// </summary>
    public class DifferentVersionItem
    {
      public string PartID = string.Empty;
      public bool UpdateVersion;
      public bool IsUpdatable = true;
      public int VersionCurrent;
      public int VersionNew;

      public DifferentVersionItem() { }
      public DifferentVersionItem(string partID, int versionCurrent, int versionNew, bool updateVersion, bool isUpdatable)
      {
        this.PartID = partID;
        this.VersionCurrent = versionCurrent;
        this.VersionNew = versionNew;
        this.UpdateVersion = updateVersion;
        this.IsUpdatable = isUpdatable;
      }
    }
    
    protected IActionControl _actCtrl;
    protected List<DifferentVersionItem> _items;
    protected List<Command> _cmdList;

    /// <summary>
    /// The organizer is passed to the base as a FlexDesigner and is also kept as given, and the
    /// command is marked not repeatable.
    /// </summary>
    public CmdD3DDifferentVersionResolving(FlexBaseOrganizer organizer, List<DifferentVersionItem> items, IActionControl control) : base(organizer as FlexDesigner, null)
    {
      _organizer = organizer;
      _repeatable = false;
      _actCtrl = control;
      _items = items;
      _cmdList = new List<Command>();
    }

    public override void Execute()
    {
      base.Execute();
      _actCtrl.SelectionFinished += new SelectionFinished(_actCtrl_SelectionFinished);
      SetDescription(Singleton<LRS>.Instance["Commands", "csdDifferentVersionResolving", "csdDifferentVersionResolving"]);
    }

    private void _actCtrl_SelectionFinished(object sender, bool controlResult)
    {
      IActionControl ctrl = sender as IActionControl;
      List<DifferentVersionItem> objects = ctrl.GetObjektList();

      foreach (DifferentVersionItem item in objects)
      {
        // Only items with UpdateVersion set produce a command. The occurrence is found by PartID,
        // and the target pairs its LibID with VersionNew.
        if (item.UpdateVersion)
        {
          var occ = SelfControler<BaseOccurrence>.FindInstance(item.PartID);
          var guidVer = new Core.Common.GUIDVer(occ.LibID, item.VersionNew);
          var cmd = StudioCMDFactory.GetRePlaceCommand(occ, _organizer, null, guidVer);
          if (cmd != null)
          {
            var inputProviderCommand = cmd as IRecordableCommand;
            if (inputProviderCommand != null)
            {
              // Recordable replace commands get the parent invoker's input provider, so their
              // input comes from the same source as this command's.
              inputProviderCommand.SetInputProvider(ParentInvoker.InputProvider);
            }
            
            cmd.PartGuidVer = guidVer;
            // A command that reports the replacement as impossible is disposed at once and never
            // joins _cmdList, so Undo and Redo skip it.
            if (cmd.IsReplaceble(occ, guidVer))
            {
              cmd.Execute();
              _cmdList.Add(cmd as Command);
            }
            else
            {
              (cmd as CommandBase).Dispose();
            }
          }
        }
      }

      Finish();
    }

    public override void Dispose()
    {
      base.Dispose();
      _organizer = null;
      _items = null;

      if (_actCtrl != null)
      {
        (_actCtrl as Control).Dispose();
        _actCtrl = null;
      }

      if (_cmdList != null)
      {
        foreach (var item in _cmdList)
        {
          item.Dispose();
        }

        _cmdList = null;
      }
    }

    public override object Clone()
    {
      return null;
    }

    public override void Undo()
    {
      base.Undo();
      if (_cmdList != null)
      {
        // Replacements are undone newest first, the reverse of the order in which they ran.
        for (int i = _cmdList.Count - 1; i >= 0; i--)
        {
          _cmdList[i].Undo();
        }
      }
    }

    public override void Redo()
    {
      base.Redo();
      if (_cmdList != null)
      {
        foreach (var item in _cmdList)
        {
          item.Redo();
        }
      }
    }

    protected override List<ActionControlBase> CreateExposedActionList()
    {
      List<ActionControlBase> actionsList = new List<ActionControlBase>();

      _actCtrl.LoadList(_items);
      _actCtrl.Organizer = _organizer;

      actionsList.Add(new ActionControlCustom("stringid", _actCtrl as Control));

      return actionsList;
    }
    protected override Base3DOper CreateOperator()
    {
      return null;
    }
    protected override CmdD3DBaseWithOp CloneCommand()
    {
      return null;
    }
  }
}
