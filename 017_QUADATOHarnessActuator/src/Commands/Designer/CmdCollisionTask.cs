/*
 * Shows a collision as a temporary highlight in the designer's current view and lets the user zoom
 * to it. Execute stops other running and suspended commands, clears the selection, adds an
 * R3DCollisionHighlight built from the intersection point lists to the view's environment objects
 * and fits the view to it. Break, which Undo and Suspend also call, removes and disposes the
 * highlight, so the task changes nothing in the model and Redo and Awake do nothing.
 */
using Action = QUADATO.Harness.Common.Actions.Action;

using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.MathLib.Lists;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public class CmdCollisionTask : CmdD3DBaseWithOp
  {
    private R3DCollisionHighlight _hlRend;
    private readonly Point3ListList _intersection;
    private readonly FlexDesigner _wsp;
    private readonly FlexColor _color;
    private Action _actZoom;

    public CmdCollisionTask(FlexDesigner wsp, Point3ListList intersection, FlexColor color)
        : base(wsp, null)
    {
      // Not repeatable; Clone and CloneCommand both return null, so the command is never copied.
      _repeatable = false;
      _wsp = wsp;
      _intersection = intersection;
      _color = color;
    }

    public CmdCollisionTask(FlexDesigner wsp, Point3ListList intersection)
        : this(wsp, intersection, FlexColor.Pink)
    {
    }

    public override string UndoName { get => "## task - Collision"; set { } }

    public override string UndoDescription { get => "## task - Collision"; set { } }

    /// <summary>
    /// Undoing only removes the highlight, since Execute makes no model change to reverse.
    /// </summary>
    public override void Undo() => Break();

    public override void Redo()
    {
    }

    public override void Suspend() => Break();

    public override void Awake()
    {
    }

    public override object Clone() => null;

    public override void Execute()
    {
      base.Execute();

      // Other running and suspended commands are stopped before the highlight is shown; this
      // command is passed to the invoker.
      _invoker?.KillAllRunningAndSuspendedCommands(this);

      _wsp.SelectSet.Clear();

      _hlRend = new R3DCollisionHighlight(_intersection, _color, _graphicsControl);
      _wsp.CurrentView.EnvironmentObjects.Add(_hlRend);

      // The scene is updated explicitly only when the control is a GraphicsControl_New; other
      // controls get no update call here.
      if (Utils.ObjectIs<GraphicsControl_New>(_graphicsControl))
        ((GraphicsControl_New)_graphicsControl).UpdateScene();

      ZoomTo();
    }

    public override void Break()
    {
      // The highlight is removed before rendering so the redraw no longer shows it, and is
      // disposed only after that.
      _wsp.CurrentView.EnvironmentObjects.Remove(_hlRend);
      _wsp.CurrentView.Render();

      _hlRend.Dispose();

      base.Break();
    }

    protected override CmdD3DBaseWithOp CloneCommand() => null;

    protected override Base3DOper CreateOperator() => new BaseOccOperator(_wsp);

    protected override string GetLrsKeyForDesc(int stage) => "csdCollision";

    protected override void SetUpActions()
    {
      // The zoom action is registered with the action list provider and also exposed as a button
      // in the command group; both paths call ZoomTo.
      _actZoom = new Action
      {
        Name = "ZoomTo",
        Text = "@ZoomTo",
        ToolTipText = string.Empty
      };
      _actZoom.Execute += _actZoom_Execute;
      _actionListProvider.AddAction(_actZoom);

      base.SetUpActions();
    }

    protected override IEnumerable<ActionControlBase> GetAditionalExposedActions() =>
        base.GetAditionalExposedActions().Append(new ActionControlButton(_actZoom, ACTION_GROUP_COMMAND, "zoom2"));

    private void _actZoom_Execute(object sender, EventArgs e) => ZoomTo();

    /// <summary>
    /// Fits the view to the highlight alone, not to the rest of the scene.
    /// </summary>
    private void ZoomTo() => _wsp.CurrentView.Fit(new List<IRenderable> { _hlRend });
  }
}
