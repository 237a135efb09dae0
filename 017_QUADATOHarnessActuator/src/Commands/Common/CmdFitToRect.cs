/*
 * Base for a one-shot view command that pauses the other running commands while a subclass-created
 * operator is active. It resumes them when it breaks, either through a direct Break or through its
 * abort action.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Graphics.GraphicsControls;
using System;

namespace QUADATO.Harness.Actuator.Commands.Common
{
  public abstract class CmdFitToRect : BaseActionCmdSimple
  {
    QUADATO.Harness.Common.Actions.Action _actAbort;

    public CmdFitToRect(IGraphicsControl view) : base(view,true)
    {
      _repeatable = false;
    }

    public override void Execute()
    {
      base.Execute();
      // Paired with AwakeSuspendCommands in Break.
      _invoker.SuspendRunningCommands(this);
      DoShowActions();
      OnCreateOperator();
      _graphicsControl.Focus();
    }

    public override void Break()
    {
      // Operations are cancelled before the suspended commands resume.
      CancelOps();
      _invoker.AwakeSuspendCommands(this);
      base.Break();
    }

    protected abstract void OnCreateOperator();

    protected override void SetUpActions()
    {
      _actAbort = BaseActionCmd.CreateAbortAction();
      _actAbort.Execute += new EventHandler(actAbort_Execute);
      _ActionListProvider.AddAction(_actAbort);
      base.SetUpActions();
    }

    void actAbort_Execute(object sender, EventArgs e)
    {
      Break();
    }
  }
}
