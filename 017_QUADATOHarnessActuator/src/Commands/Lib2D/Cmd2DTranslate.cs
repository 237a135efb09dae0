/*
 * Translation variant of the 2D transform command, using the translate operator, cmd bar and
 * manipulator; it rejects renderables whose DisabledActions include Translate. It adds labelled
 * text boxes for relative X and Y and a Go button. Each time a box's action executes, its text is
 * parsed as a length with a unit and rewritten in formatted form. Go reads both offsets, moves the
 * selection by them and finishes the transformation.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D {
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;

  using QUADATO.Harness.Actuator.Operators.Lib2D;
  using QUADATO.Harness.Common;
  using QUADATO.Harness.Common.Actions;
  using QUADATO.Harness.Core.Common;
  using QUADATO.Harness.Core.Interfaces;
  using QUADATO.Harness.Core.Props;
  using QUADATO.Harness.Graphics.GraphicsControls;
  using QUADATO.Harness.Graphics.Renderables.Common;
  using QUADATO.Harness.Primitives.ActionControls;
  using QUADATO.Harness.Primitives.ActuatorControls.Transform2D;

  using Action = QUADATO.Harness.Common.Actions.Action;

  public class Cmd2DTranslate : Cmd2DBaseTransform {
    private Action actLblRelX, actLblRelY;
    private Action actRelX, actRelY;
    protected Action actOK;

    public Cmd2DTranslate(IGraphicsControl GraphicsCtrl)
      : base(GraphicsCtrl) {
      _Name = "Translation_Manipulator";
    }

    public Cmd2DTranslate(IGraphicsControl GraphicsCtrl, IPropertyReflectionEditor PropertyEditor)
      : base(GraphicsCtrl, PropertyEditor) {
      _Name = "Translation_Manipulator";
    }

    /// <summary>
    /// Both boxes are normalised once before display by calling their handlers directly.
    /// </summary>
    protected override List<ActionControlBase> CreateExposedActionList() {
      List<ActionControlBase> ActionsToExpose = base.CreateExposedActionList();

      ActionsToExpose.Add(new ActionControlLabel(actLblRelX, "Translation", "LblRelX"));
      ActionsToExpose.Add(new ActionControlTextBox(actRelX, "Translation", "RelX"));

      ActionsToExpose.Add(new ActionControlLabel(actLblRelY, "Translation", "LblRelY"));
      ActionsToExpose.Add(new ActionControlTextBox(actRelY, "Translation", "RelY"));

      ActionsToExpose.Add(new ActionControl_OK_Button(actOK, "Translation", "OK"));

      actRelX_Execute(null, EventArgs.Empty);
      actRelY_Execute(null, EventArgs.Empty);

      return ActionsToExpose;
    }

    #region Overrides

    protected override void SetUpActions() {
      // Running the base first puts the abort action ahead of the labels, boxes and Go button.
      base.SetUpActions();

      // Label1
      actLblRelX = new Action();
      actLblRelX.Name = "TransRelX";
      actLblRelX.Text = "Relative X:";

      _ActionListProvider.AddAction(actLblRelX);

      // Label2
      actLblRelY = new Action();
      actLblRelY.Name = "TransRelY";
      actLblRelY.Text = "Relative Y:";

      _ActionListProvider.AddAction(actLblRelY);

      // TextBox X
      actRelX = new Action();
      actRelX.Name = "RelX";
      actRelX.Text = "";
      // Only the two text boxes set LRSable to false; the labels leave it unset and use fixed
      // text.
      actRelX.LRSable = false;
      actRelX.Execute += new EventHandler(actRelX_Execute);

      _ActionListProvider.AddAction(actRelX);

      // TextBox Y
      actRelY = new Action();
      actRelY.Name = "RelY";
      actRelY.Text = "";
      actRelY.LRSable = false;
      actRelY.Execute += new EventHandler(actRelY_Execute);

      _ActionListProvider.AddAction(actRelY);

      // Image OK
      actOK = new Action();
      actOK.Name = "EnterVals";
      actOK.Text = "Go";
      actOK.Execute += new EventHandler(actOK_Execute);

      _ActionListProvider.AddAction(actOK);
    }

    public override void Execute() {
      // base.Execute has created _OpWorker as an Op2DTranslate through GetTransformOperator, so
      // the cast holds.
      base.Execute();

      ((Op2DTranslate)_OpWorker).CurrentManipulator = ((IGraphicsControl2D)_graphicsControl).Translate2DManipulator;

      DoShowActions();
    }

    protected override Op2DBaseTransform GetTransformOperator() {
      return new Op2DTranslate(_graphicsControl, ValidateRndr, _propEditor);
    }

    protected override ManTransformCmdBar GetManCmdBarControl() {
      return new ManTranslateCmdBar();
    }

    /// <summary>
    /// With DisabledActions = Translate | Rotate, the mask yields Translate, so the renderable is
    /// rejected; with only Rotate set, it passes.
    /// </summary>
    protected override bool ValidateRndr(IRenderable rndr) {
      return ((rndr.DisabledActions & RenderableActionType.Translate) == RenderableActionType.None);
    }

    /// <summary>
    /// The clone is built with the one-argument constructor, so it has no property editor.
    /// </summary>
    public override object Clone() {
      return new Cmd2DTranslate(_graphicsControl);
    }

    #endregion

    #region Events

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    private void actRelX_Execute(object sender, EventArgs e) {
      ConvertVal(actRelX);
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    private void actRelY_Execute(object sender, EventArgs e) {
      ConvertVal(actRelY);
    }

    /// <summary>
    /// Both boxes are reformatted, and their values are passed in X, Y order: X parsed as 10 and Y
    /// as -5 move the selection by (10, -5), after which the transformation is finished.
    /// </summary>
    private void actOK_Execute(object sender, EventArgs e) {
      float Vx = ConvertVal(actRelX);
      float Vy = ConvertVal(actRelY);

      ((Op2DBaseTransform)_OpWorker).PerformMoveTransformation(Vx, Vy);
      ((Op2DBaseTransform)_OpWorker).FinishTransformation();
    }

    /// <summary>
    /// ParseLength returns the value and the index of the unit that was typed. Writing the text
    /// back with that same unit index keeps the user's unit in the box, while the returned float is
    /// what Go passes on.
    /// </summary>
    private float ConvertVal(Action ac) {
      //take the user values, convert and return
      float fD = 0;
      int iUnit;
      ConvertProp.ParseLength(ac.Text, out fD, out iUnit);
      ac.Text = ConvertProp.ValueToString(fD, UNIT_CLASS.LENGTH, iUnit);
      return fD;
    }

    #endregion
  }
}
