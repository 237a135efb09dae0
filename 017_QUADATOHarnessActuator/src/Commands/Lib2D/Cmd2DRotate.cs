/*
 * Rotation variant of the 2D transform command: it supplies a rotate operator, a rotate cmd bar
 * and the graphics control's rotation manipulator, and accepts only renderables whose
 * DisabledActions lack the Rotate flag. It also adds a label, an angle text box and a Go button.
 * Each time the box's action executes, its text is parsed as an angle and rewritten in formatted
 * form. Go rotates the selection by that angle and finishes the transformation in one step.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D {
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;

  using QUADATO.Harness.Actuator.Operators.Lib2D;
  using QUADATO.Harness.Common;
  using QUADATO.Harness.Common.Actions;
  using QUADATO.Harness.Common.LrsSystem;
  using QUADATO.Harness.Core.Common;
  using QUADATO.Harness.Core.Interfaces;
  using QUADATO.Harness.Core.Props;
  using QUADATO.Harness.Graphics.GraphicsControls;
  using QUADATO.Harness.Graphics.Renderables.Common;
  using QUADATO.Harness.Primitives.ActionControls;
  using QUADATO.Harness.Primitives.ActuatorControls.Transform2D;

  using Action = QUADATO.Harness.Common.Actions.Action;

  public class Cmd2DRotate : Cmd2DBaseTransform {
    private Action actLblRotate;
    private Action actRotate;
    protected Action actOK;

    public Cmd2DRotate(IGraphicsControl GraphicsCtrl)
      : base(GraphicsCtrl) {
      _Name = "Rotation_Manipulator";
    }

    public Cmd2DRotate(IGraphicsControl GraphicsCtrl, IPropertyReflectionEditor PropertyEditor)
      : base(GraphicsCtrl, PropertyEditor) {
      _Name = "Rotation_Manipulator";
    }

    /// <summary>
    /// The box's handler is called once here, so its initial empty text is parsed and replaced with
    /// ConvertProp's formatted form before it is shown.
    /// </summary>
    protected override List<ActionControlBase> CreateExposedActionList() {
      List<ActionControlBase> ActionsToExpose = base.CreateExposedActionList();

      ActionsToExpose.Add(new ActionControlLabel(actLblRotate, "Translation", "LblRot"));
      ActionsToExpose.Add(new ActionControlTextBox(actRotate, "Translation", "Rot"));
      ActionsToExpose.Add(new ActionControl_OK_Button(actOK, "Translation", "OK"));

      actRotate_Execute(null, EventArgs.Empty);

      return ActionsToExpose;
    }

    #region Overrides

    /// <summary>
    /// base.SetUpActions runs first, so the abort action is registered ahead of these three
    /// actions.
    /// </summary>
    protected override void SetUpActions() {
      base.SetUpActions();

      // Label
      actLblRotate = new Action();
      actLblRotate.Name = "TransRotate";
      // Unlike the translate labels, this text comes from a lookup in the LRS singleton.
      actLblRotate.Text = Singleton<LRS>.Instance["Library", "Rotation", "#" + "Rotation"];

      _ActionListProvider.AddAction(actLblRotate);

      // TextBox
      actRotate = new Action();
      actRotate.Name = "Rotation";
      actRotate.Text = "";
      actRotate.Execute += new EventHandler(actRotate_Execute);

      _ActionListProvider.AddAction(actRotate);

      // Image OK
      actOK = new Action();
      actOK.Name = "EnterVals";
      actOK.Text = "Go";
      actOK.Execute += new EventHandler(actOK_Execute);

      _ActionListProvider.AddAction(actOK);
    }

    /// <summary>
    /// base.Execute has already created _OpWorker through GetTransformOperator as an Op2DRotate, so
    /// the cast holds; the manipulator is set before the actions are shown.
    /// </summary>
    public override void Execute() {
      base.Execute();

      ((Op2DRotate)_OpWorker).CurrentManipulator = ((IGraphicsControl2D)_graphicsControl).Rotation2DManipulator;

      DoShowActions();
    }

    protected override Op2DBaseTransform GetTransformOperator() {
      return new Op2DRotate(_graphicsControl, ValidateRndr, _propEditor);
    }

    protected override ManTransformCmdBar GetManCmdBarControl() {
      return new ManRotateCmdBar();
    }

    /// <summary>
    /// With DisabledActions = Rotate | Scale, the mask yields Rotate rather than None, so the
    /// renderable is rejected; with only Scale set, it is accepted.
    /// </summary>
    protected override bool ValidateRndr(IRenderable rndr) {
      return ((rndr.DisabledActions & RenderableActionType.Rotate) == RenderableActionType.None);
    }

    /// <summary>
    /// The clone is built with the one-argument constructor, so its _propEditor is null.
    /// </summary>
    public override object Clone() {
      return new Cmd2DRotate(_graphicsControl);
    }

    #endregion

    #region Events

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    private void actRotate_Execute(object sender, EventArgs e) {
      ConvertVal(actRotate);
    }

    /// <summary>
    /// The box is parsed and reformatted first, and the returned angle is applied: text parsed as
    /// 45 rotates by 45. FinishTransformation then ends the transformation without any cmd bar key.
    /// </summary>
    private void actOK_Execute(object sender, EventArgs e) {
      float F = ConvertVal(actRotate);

      ((Op2DRotate)_OpWorker).PerformRotationTransformation(F);
      ((Op2DRotate)_OpWorker).FinishTransformation();
    }

    /// <summary>
    /// ParseAngle assigns angle through its out parameter. The value is written back with the ANGLE
    /// unit class, so the box shows the normalised form of what was parsed, and the same number is
    /// returned.
    /// </summary>
    protected float ConvertVal(Action ac) {
      //take the user values, convert and return
      float angle = 0;
      ConvertProp.ParseAngle(ac.Text, out angle);
      ac.Text = ConvertProp.ValueToString(angle, UNIT_CLASS.ANGLE);
      return angle;
    }

    #endregion
  }
}
