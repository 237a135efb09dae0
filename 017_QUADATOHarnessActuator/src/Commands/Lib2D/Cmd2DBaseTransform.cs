/*
 * Base for interactive 2D transform commands: each subclass supplies an operator and a cmd bar
 * control, and this class connects them. Execute asks the invoker to kill running and suspended
 * commands, builds the cmd bar and operator, then subscribes to cmd bar keys, operator transform
 * events and the invoker's undo/redo notifications. Suspend, Awake and Break detach and reattach
 * those handlers. Key events from the cmd bar go to the operator, and each finished transformation
 * is packaged into a CmdPropertyStorage and run through the invoker. Object deletes are blocked
 * between the operator's transforming and transformed events.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D {
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows.Forms;

  using QUADATO.Harness.Actuator.Commands.BaseCommands;
  using QUADATO.Harness.Actuator.Commands.Common;
  using QUADATO.Harness.Actuator.Operators;
  using QUADATO.Harness.Actuator.Operators.Lib2D;
  using QUADATO.Harness.Common;
  using QUADATO.Harness.Common.Events;
  using QUADATO.Harness.Core.Commands.Events;
  using QUADATO.Harness.Core.Common;
  using QUADATO.Harness.Core.Interfaces;
  using QUADATO.Harness.Graphics.GraphicsControls;
  using QUADATO.Harness.Graphics.Renderables.Common;
  using QUADATO.Harness.Graphics.Renderables.Lib2D;
  using QUADATO.Harness.Primitives.ActionControls;
  using QUADATO.Harness.Primitives.ActuatorControls.Transform2D;

  public abstract class Cmd2DBaseTransform : BaseActionCmdSimplePlus {
    /// <summary>
    /// Null when the one-argument constructor is used; it is passed on to the operator that
    /// GetTransformOperator creates.
    /// </summary>
    protected IPropertyReflectionEditor _propEditor;
    protected QUADATO.Harness.Common.Actions.Action _ActAbort;
    protected ManTransformCmdBar _ctrlTransform;
    protected string _Description = "None"; 
    /// <summary>
    /// Set by each subclass constructor and used as the undo name of every property-storage command
    /// this command issues.
    /// </summary>
    protected string _Name = "";

    public Cmd2DBaseTransform(IGraphicsControl GraphicsCtrl)
      : base(GraphicsCtrl) {
      _repeatable = false;
    }

    public Cmd2DBaseTransform(IGraphicsControl GraphicsCtrl, IPropertyReflectionEditor PropertyEditor)
      : this(GraphicsCtrl) {
      _propEditor = PropertyEditor;
    }

    /// <summary>
    /// Removing a handler that is not subscribed does nothing for C# events, so detaching again
    /// here causes no error after Break or Suspend has already detached.
    /// </summary>
    public override void Dispose() {

      _propEditor = null;
      _ActAbort = null;

      if (_invoker != null) {
        _invoker.AfterCmdUndo -= Invoker_AfterCmdUndo;
        _invoker.AfterCmdRedo -= Invoker_AfterCmdRedo;
      }

      // _ctrlTransform is only created in Execute, so it is null for a command that never ran.
      if (_ctrlTransform != null) {
        _ctrlTransform.TransformationPerform -= CtrlTransform_TransformationPerform;
        _ctrlTransform.TransformationFinish -= CtrlTransform_TransformationFinish;

        // Exceptions from disposing the cmd bar are swallowed so that base.Dispose still runs.
        try {
          _ctrlTransform.Dispose();
        }
        catch { /* ignore */ }
      }

      base.Dispose();
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Ok here")]
    public override void Execute() {
      base.Execute();

      if (_invoker != null) {
        _invoker.KillAllRunningAndSuspendedCommands(this);
      }

      // The order matters: the cmd bar and operator must both exist before AttachEvents(true),
      // which subscribes to both and attaches nothing of its own while _OpWorker is null.
      _ctrlTransform = GetManCmdBarControl();
      _OpWorker = GetTransformOperator();
      AttachEvents(true);
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Ok here")]
    public override void Break() {
      // Handlers are removed first so that no cmd bar key or operator event reaches a command that
      // is being cancelled.
      AttachEvents(false);

      CancelOps();

      base.Break();

      if (_invoker != null) {
        //wake the current transformation command
        _invoker.AwakeSuspendCommands(this);
      }
    }

    /// <summary>
    /// Awake reattaches the handlers after the base resumes, and Suspend removes them before the
    /// base suspends, so a suspended command reacts to no keys, operator events or undo/redo.
    /// </summary>
    public override void Awake() {
      base.Awake();
      AttachEvents(true);
    }

    public override void Suspend() {
      AttachEvents(false);
      base.Suspend();
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Ok here")]
    protected override void AttachEvents(bool on) {
      if (_OpWorker != null) {
        if (on) {
          if (_invoker != null) {
            _invoker.AfterCmdUndo += Invoker_AfterCmdUndo;
            _invoker.AfterCmdRedo += Invoker_AfterCmdRedo;
          }

          _ctrlTransform.TransformationPerform += CtrlTransform_TransformationPerform;
          _ctrlTransform.TransformationFinish += CtrlTransform_TransformationFinish;

          ((Op2DBaseTransform)_OpWorker).ObjectTransform += Cmd2DBaseTransform_ObjectTransform;
          ((Op2DBaseTransform)_OpWorker).ObjectTransforming += Cmd2DBaseTransform_ObjectTransforming;
          ((Op2DBaseTransform)_OpWorker).ObjectTransformed += Cmd2DTransform_ObjectTransformed;
        }
        else {
          if (_invoker != null) {
            _invoker.AfterCmdUndo -= Invoker_AfterCmdUndo;
            _invoker.AfterCmdRedo -= Invoker_AfterCmdRedo;
          }

          _ctrlTransform.TransformationPerform -= CtrlTransform_TransformationPerform;
          _ctrlTransform.TransformationFinish -= CtrlTransform_TransformationFinish;

          ((Op2DBaseTransform)_OpWorker).ObjectTransform -= Cmd2DBaseTransform_ObjectTransform;
          ((Op2DBaseTransform)_OpWorker).ObjectTransforming -= Cmd2DBaseTransform_ObjectTransforming;
          ((Op2DBaseTransform)_OpWorker).ObjectTransformed -= Cmd2DTransform_ObjectTransformed;
        }
      }
      base.AttachEvents(on);
    }

    /// <summary>
    /// The abort action is registered before the base actions, and subclasses call this first, so
    /// it comes ahead of their own actions in the provider.
    /// </summary>
    protected override void SetUpActions() {
      _ActAbort = BaseActionCmd.CreateAbortAction();
      _ActAbort.Execute += ActAbort_Execute;
      _ActionListProvider.AddAction(_ActAbort);

      base.SetUpActions();
    }

    /// <summary>
    /// _ctrlTransform is null until Execute runs, so the custom control wraps the cmd bar only when
    /// this list is built after Execute.
    /// </summary>
    protected override List<ActionControlBase> CreateExposedActionList() {
      List<ActionControlBase> ActionsToExpose = new List<ActionControlBase>();
      ActionsToExpose.AddRange(base.CreateExposedActionList());
      ActionsToExpose.Add(new ActionControlCustom("stringid", _ctrlTransform));
      return ActionsToExpose;
    }

    /// <summary>
    /// The Keys value carried by the event is handed to the operator; the Finish handler below does
    /// the same to end the transformation.
    /// </summary>
    private void CtrlTransform_TransformationPerform(object sender, EventArgs<Keys> E) {
      ((Op2DBaseTransform)_OpWorker).PerformTransformation(E.Object);
    }

    private void CtrlTransform_TransformationFinish(object sender, EventArgs<Keys> E) {
      ((Op2DBaseTransform)_OpWorker).FinishTransformation(E.Object);
    }

    /// <summary>
    /// Passed to the operator as a delegate in each subclass's GetTransformOperator. The base
    /// accepts every renderable, while subclasses reject those whose DisabledActions flags include
    /// their transform.
    /// </summary>
    protected virtual bool ValidateRndr(IRenderable rndr) {
      return true;
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
    protected virtual void Cmd2DBaseTransform_ObjectTransform(object sender, EventArgs e) {
      // dummy
    }

    /// <summary>
    /// The block set here is lifted only in Cmd2DTransform_ObjectTransformed, after the change has
    /// been run through the invoker.
    /// </summary>
    protected virtual void Cmd2DBaseTransform_ObjectTransforming(object sender, EventArgs<List<BaseTransform2DVHSyncRenderable>> e) {
      //during transformation, block any object deletes:
      BlockDelete(true);
    }

    /// <summary>
    /// The changed items are wrapped in a property-storage command and executed by the invoker, so
    /// the finished transformation is recorded there under _Name; deletes are allowed again only
    /// after that.
    /// </summary>
    protected virtual void Cmd2DTransform_ObjectTransformed(object sender, OpChangeItemEventArgs e) {
      Log.WriteVerbose("CmdObjTransformed: " + ToString());
      CmdPropertyStorage cms = GetCompleteCmdPropStorage(e.ChangedObjects);
      _invoker.ExecuteCommand(cms);

      //after transformation, allow object deletes again:
      BlockDelete(false);
    }

    /// <summary>
    /// Every ParentObject must be a BaseTransform2DLayerRenderable, or the cast throws
    /// InvalidCastException. The description adds one "Name(Property): " entry per item: layers Box
    /// and Arrow with property Angle give "Box(Angle): Arrow(Angle): ". An empty list gives an
    /// empty description.
    /// </summary>
    protected CmdPropertyStorage GetCompleteCmdPropStorage(List<ChangedItem> changedObjs) {
      string UnoDes = "";
      CmdPropertyStorage cms = new CmdPropertyStorage(_graphicsControl);
      cms.SelectLastPanelOnFinish = false; //we want to keep the selected items on finish
      cms.AddChangedItems(changedObjs);
      foreach (ChangedItem CI in changedObjs) {
        UnoDes += ((BaseTransform2DLayerRenderable)CI.ParentObject).Name + "(" + CI.PropertyName + "): ";
      }
      cms.UndoName = _Name;
      cms.UndoDescription = UnoDes;

      return cms;
    }

    /// <summary>
    /// The self-assignment has an effect only through the CurrentManipulator setter; it runs after
    /// every undo and redo while the handlers are attached.
    /// </summary>
    private void Invoker_AfterCmdUndo(object sender, CommandStatusChanges e) {
      if (_OpWorker != null) {
        ((Op2DBaseTransform)_OpWorker).CurrentManipulator = ((Op2DBaseTransform)_OpWorker).CurrentManipulator;
      }
    }

    private void Invoker_AfterCmdRedo(object sender, CommandStatusChanges e) {
      if (_OpWorker != null) {
        ((Op2DBaseTransform)_OpWorker).CurrentManipulator = ((Op2DBaseTransform)_OpWorker).CurrentManipulator;
      }
    }

    private void ActAbort_Execute(object sender, EventArgs e) {
      Break();
    }

    /// <summary>
    /// Both factories are called once each in Execute, GetManCmdBarControl first.
    /// </summary>
    protected abstract Op2DBaseTransform GetTransformOperator();
    protected abstract ManTransformCmdBar GetManCmdBarControl();
  }
}
