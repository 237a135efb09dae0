/*
 * Runs a batch of designer commands in which some items depend on occurrences created by others.
 * Incoming items are merged and ordered so that dependencies come first. Each dependent command is
 * recorded in a two-way lookup with its item and set as the source of that item's target. Just
 * before it executes, it receives the occurrences produced by the items it depends on. Subscribers
 * can cancel single commands through ShouldCancel and follow progress through ProgressChanged.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore;
using System;
using Cmd = QUADATO.Harness.Core.Commands.Command;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public class DependantMultiCmdHandler : CmdOccMultiCmdHandler
  {
    public event EPCancelableEventHandler ShouldCancel;
    public event ProgressHandler ProgressChanged;

    public DependantMultiCmdHandler(FlexDesigner designer, bool render)
      : base(designer, render, true, false)
    {
      // Commands are built by DesignerDynamicCommandFactory, and PropagateBreak is set.
      _cmdLookup = new ImportCmdLookup();
      PropagateBreak = true;
    }

    private int _cmdCount;

    public override void Execute()
    {
      // Progress is measured against the number of commands at the start, and the counter is
      // reset.
      _cmdCount = _commands.Count;
      _executedCnt = 0;
      base.Execute();
    }

    public override void CreateCommandsFromRelActionItem(IEnumerable<DynamicCommandItem> items)
    {
      // The count is taken after merging, so duplicates that were folded together count once.
      var actions = MergeAndSort(items).ToList();
      _cmdCount = actions.Count;
      _executedCnt = 0;
      base.CreateCommandsFromRelActionItem(actions);
    }

    public class ImportCmdLookup : DictionaryBidirectional<DynamicCommandItemDependant, IDependantCommand> { }

    private ImportCmdLookup _cmdLookup;

    protected override Cmd CreateCommand(DynamicCommandItem dci)
    {
      Cmd cmd = base.CreateCommand(dci);

      if(dci is DynamicCommandItemDependant && cmd is IDependantCommand && dci.Data is DependantCmdData)
      {
        var dciDep = (DynamicCommandItemDependant)dci;
        var cmdDep = (IDependantCommand)cmd;

        _cmdLookup.Add(dciDep, cmdDep);
        ((DependantCmdData)dciDep.Data).Target.SourceCmd = cmdDep;
      }

      UpdateProgress(dci);
      return cmd;
    }

    protected override bool ExecuteCommand(IUndoable cmd)
    {
      // A handler that sets Cancel skips the command, which then reports false without executing
      // or advancing progress.
      if (ShouldCancel != null)
      {
        var arg = new EPCancelEventArg();
        ShouldCancel(cmd, arg);

        if (arg.Cancel)
        {
          return false;
        }
      }

      if (cmd is IDependantCommand)
      {
        DynamicCommandItemDependant dep;
        IDependantCommand cast = (IDependantCommand)cmd;
        _cmdLookup.TryGetBySecond(cast, out dep);

        if(dep != null)
        {
          // Occurrences are gathered from the targets of every item this one depends on. Because
          // dependencies are ordered first, their commands come earlier in the list.
          cast.SetDepOccurrences(
            dep.DependsOn
            .Select(a => a.Data)
            .OfType<DependantCmdData>()
            .SelectMany(d => d.Target.Occurrences)
          );
        }
      }

      bool ret = base.ExecuteCommand(cmd);
      UpdateProgress(cmd);
      return ret;
    }

    private int _executedCnt = 0;
    private void UpdateProgress(object sender)
    {
      if(ProgressChanged != null)
      {
        // Each created command and each executed command adds one step. With _cmdCount 4, the
        // second step reports 2 / 4 = 0.5.
        ProgressChanged(sender, ++_executedCnt / (float)_cmdCount);
      }
    }

    protected override Core.Interfaces.ICommandFactory CreateFactoryInstance(FlexBaseOrganizer org)
    {
      return new DesignerDynamicCommandFactory(org as FlexDesigner);
    }

    /// <summary>
    /// Equal items are merged into one with combined links; dependent items come first, each after
    /// the items it depends on, then all others in their original order.
    /// </summary>
    private IEnumerable<DynamicCommandItem> MergeAndSort(IEnumerable<DynamicCommandItem> items)
    {
      var dic = new Dictionary<DynamicCommandItemDependant, DynamicCommandItemDependant>();

      // An item equal to one already stored hands its links to that stored item, and its
      // neighbours are retargeted to it, so the duplicate drops out of the graph.
      foreach (var dependant in items.OfType<DynamicCommandItemDependant>())
      {
        DynamicCommandItemDependant other;
        if (dic.TryGetValue(dependant, out other))
        {
          MergeDeps(dependant, other);
          ReplaceDeps(dependant, other);
        }
        else
        {
          dic.Add(dependant, dependant);
        }
      }

      var res = new List<DynamicCommandItemDependant>();
      var done = new HashSet<DynamicCommandItemDependant>();
      foreach (var dependant in dic.Values)
      {
        Visit(dependant, dic, done, res);
      }

      foreach (var dependant in res)
      {
        yield return dependant;
      }

      foreach (var other in items.Where(d => !(d is DynamicCommandItemDependant)))
      {
        yield return other;
      }
    }

    /// <summary>
    /// Depth-first: dependencies known to the dictionary are added before the item itself, and the
    /// done set stops repeats and ends cycles. For A depending on B, visiting A adds B first, then
    /// A.
    /// </summary>
    private void Visit(DynamicCommandItemDependant item, Dictionary<DynamicCommandItemDependant, DynamicCommandItemDependant> dic,
      HashSet<DynamicCommandItemDependant> done, List<DynamicCommandItemDependant> res)
    {
      if (!done.Add(item))
      {
        return;
      }

      foreach (var dep in item.DependsOn)
      {
        DynamicCommandItemDependant known;
        if (dic.TryGetValue(dep, out known))
        {
          Visit(known, dic, done, res);
        }
      }

      res.Add(item);
    }

    private void ReplaceDeps(DynamicCommandItemDependant old, DynamicCommandItemDependant master)
    {
      foreach (var a in old.DependsOn)
      {
        a.ReplaceDependant(old, master);
      }

      foreach (var a in old.Dependants)
      {
        a.ReplaceDependency(old, master);
      }
    }

    private void MergeDeps(DynamicCommandItemDependant src, DynamicCommandItemDependant dest)
    {
      foreach (var a in src.DependsOn)
      {
        dest.AddDependency(a);
      }

      foreach (var a in src.Dependants)
      {
        dest.AddDependant(a);
      }
    }
  }
}
