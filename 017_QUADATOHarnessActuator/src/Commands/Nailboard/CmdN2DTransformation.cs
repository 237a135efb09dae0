/*
 * Defines the translate, rotate and scale commands for the nailboard. Each one creates its own
 * operator and command bar, attaches the matching manipulator from the graphics control in
 * Execute, and rejects occurrences whose DisabledActions carry the matching flag. Translate and
 * Rotate also expose text boxes and a Go button for numeric entry. Entered text is parsed and
 * written back in normalized form, and Go applies the value through the operator and then finishes
 * the transformation. Scale offers no numeric entry.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Primitives.ActuatorControls.Transform2D;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Common.LrsSystem;

using CommandData = System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>>;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
  public class CmdN2DTranslate : CmdN2DBaseTransform
  {
    private QUADATO.Harness.Common.Actions.Action actLblRelX;
    private QUADATO.Harness.Common.Actions.Action actLblRelY;
    private QUADATO.Harness.Common.Actions.Action actRelX;
    private QUADATO.Harness.Common.Actions.Action actRelY;
    protected QUADATO.Harness.Common.Actions.Action actOK;
    /// <summary>
    /// Related objects react to this command as a translation.
    /// </summary>
    protected override RelationAction RelAction { get { return RelationAction.Translation; } }
    public CmdN2DTranslate(FlexNailboard nailboard, IPropertyReflectionEditor propertyEditor)
      : base(nailboard, propertyEditor)
    {
      _Name = "Translation_Manipulator";
    }
    /// <summary>
    /// The base Execute creates _OpWorker, so the manipulator can only be assigned after it.
    /// </summary>
    public override void Execute()
    {
      base.Execute();
      ((OpN2DTranslate)_OpWorker).CurrentManipulator = ((IGraphicsControl2D)_graphicsControl).Translate2DManipulator;
      DoShowActions();
    }
    /// <summary>
    /// The fields created in SetUpActions are bound to these controls. Calling the RelX and RelY
    /// handlers here normalizes whatever text the boxes start with.
    /// </summary>
    protected override List<ActionControlBase> CreateExposedActionList()
    {
      List<ActionControlBase> acTranslate = base.CreateExposedActionList();
      acTranslate.Add(new ActionControlLabel(actLblRelX, "Translation", "LblRelX"));
      acTranslate.Add(new ActionControlTextBox(actRelX, "Translation", "RelX"));
      acTranslate.Add(new ActionControlLabel(actLblRelY, "Translation", "LblRelY"));
      acTranslate.Add(new ActionControlTextBox(actRelY, "Translation", "RelY"));
      acTranslate.Add(new ActionControl_OK_Button(actOK, "Translation", "OK"));
      actRelX_Execute(null, EventArgs.Empty);
      actRelY_Execute(null, EventArgs.Empty);
      return acTranslate;
    }
    protected override void SetUpActions()
    {
      base.SetUpActions();
      actLblRelX = new QUADATO.Harness.Common.Actions.Action();
      actLblRelX.Name = "TransRelX";
      actLblRelX.Text = "Relative X:";
      _ActionListProvider.AddAction(actLblRelX);
      actLblRelY = new QUADATO.Harness.Common.Actions.Action();
      actLblRelY.Name = "TransRelY";
      actLblRelY.Text = "Relative Y:";
      _ActionListProvider.AddAction(actLblRelY);
      actRelX = new QUADATO.Harness.Common.Actions.Action();
      actRelX.Name = "RelX";
      actRelX.Text = "";
      // Marking the value fields as not LRSable keeps them as entered values, unlike the label
      // texts.
      actRelX.LRSable = false;
      actRelX.Execute += new EventHandler(actRelX_Execute);
      _ActionListProvider.AddAction(actRelX);
      actRelY = new QUADATO.Harness.Common.Actions.Action();
      actRelY.Name = "RelY";
      actRelY.Text = "";
      actRelY.LRSable = false;
      actRelY.Execute += new EventHandler(actRelY_Execute);
      _ActionListProvider.AddAction(actRelY);
      actOK = new QUADATO.Harness.Common.Actions.Action();
      actOK.Name = "EnterVals";
      actOK.Text = "Go";
      actOK.Execute += new EventHandler(actOK_Execute);
      _ActionListProvider.AddAction(actOK);
    }
    #region Implement abstract members

    /// <summary>
    /// ValidateOcc is passed as a delegate, so the operator filters occurrences with the Translate
    /// rule below.
    /// </summary>
    protected override Op2DBaseTransform GetTransformOperator()
    {
      return new OpN2DTranslate(_nailboard, ValidateOcc, _propEditor);
    }
    protected override QUADATO.Harness.Primitives.ActuatorControls.Transform2D.ManTransformCmdBar GetManCmdBarControl()
    {
      return new ManTranslateCmdBar();
    }
    /// <summary>
    /// For example, an occurrence with Translate set in DisabledActions returns false and is left
    /// out of the transform.
    /// </summary>
    protected override bool ValidateOcc(BaseOccurrence occ)
    {
      return (occ.DisabledActions & OccurrenceActionType.Translate) == 0;
    }

    #endregion
    /// <summary>
    /// The clone is a fresh command on the same nailboard and editor, and it keeps none of the
    /// entered values.
    /// </summary>
    public override object Clone()
    {
      return new CmdN2DTranslate(_nailboard, _propEditor);
    }
    private void actRelX_Execute(object sender, EventArgs e)
    {
      ConvertVal(actRelX);
    }
    private void actRelY_Execute(object sender, EventArgs e)
    {
      ConvertVal(actRelY);
    }
    /// <summary>
    /// Both fields are re-parsed, so typed text is used even if its own execute handler never
    /// fired. After the move is applied, FinishTransformation completes the operation.
    /// </summary>
    private void actOK_Execute(object sender, EventArgs e)
    {
      float relX = ConvertVal(actRelX);
      float relY = ConvertVal(actRelY);
      ((Op2DBaseTransform)_OpWorker).PerformMoveTransformation(relX, relY);
      ((Op2DBaseTransform)_OpWorker).FinishTransformation();
    }
    /// <summary>
    /// Parses the text as a length and writes it back formatted, using the second value that
    /// ParseLength returns. The box then shows a normalized value, and the parsed number is
    /// returned.
    /// </summary>
    protected float ConvertVal(QUADATO.Harness.Common.Actions.Action ac)
    {
      float value = 0;
      int n;
      ConvertProp.ParseLength(ac.Text, out value, out n);
      ac.Text = ConvertProp.ValueToString(value, UNIT_CLASS.LENGTH, n);
      return value;
    }
  }
  public class CmdN2DRotate : CmdN2DBaseTransform
  {
    private QUADATO.Harness.Common.Actions.Action actLblRotate;
    private QUADATO.Harness.Common.Actions.Action actRotate;
    protected QUADATO.Harness.Common.Actions.Action actOK;
    /// <summary>
    /// Related objects react to this command as a rotation.
    /// </summary>
    protected override RelationAction RelAction { get { return RelationAction.Rotation; } }
    public CmdN2DRotate(FlexNailboard nailboard, IPropertyReflectionEditor propertyEditor)
      : base(nailboard, propertyEditor)
    {
      _Name = "Rotation_Manipulator";
    }
    /// <summary>
    /// Calling the rotate handler once brings the initial text into normalized angle form.
    /// </summary>
    protected override List<ActionControlBase> CreateExposedActionList()
    {
      List<ActionControlBase> acRotate = base.CreateExposedActionList();
      acRotate.Add(new ActionControlLabel(actLblRotate, "cgRotation", "LblRot"));
      acRotate.Add(new ActionControlTextBox(actRotate, "cgRotation", "Rot"));
      acRotate.Add(new ActionControl_OK_Button(actOK, "cgRotation", "OK"));
      actRotate_Execute(null, EventArgs.Empty);
      return acRotate;
    }
    protected override void SetUpActions()
    {
      base.SetUpActions();
      actLblRotate = new QUADATO.Harness.Common.Actions.Action();
      actLblRotate.Name = "TransRotate";
      // The label text is a localized lookup rather than a literal.
      actLblRotate.Text = LRS.Instance["Studio", "Rotation", "#Rotation"];
      _ActionListProvider.AddAction(actLblRotate);
      actRotate = new QUADATO.Harness.Common.Actions.Action();
      actRotate.Name = "Rotation";
      actRotate.Text = "";
      actRotate.Execute += new EventHandler(actRotate_Execute);
      _ActionListProvider.AddAction(actRotate);
      actOK = new QUADATO.Harness.Common.Actions.Action();
      actOK.Name = "EnterVals";
      actOK.Text = "Go";
      actOK.Execute += new EventHandler(actOK_Execute);
      _ActionListProvider.AddAction(actOK);
    }
    public override void Execute()
    {
      base.Execute();
      ((OpN2DRotate)_OpWorker).CurrentManipulator = ((IGraphicsControl2D)_graphicsControl).Rotation2DManipulator;
      DoShowActions();
    }
    #region Implement Abstract

    /// <summary>
    /// The operator filters occurrences with the Rotate rule of ValidateOcc.
    /// </summary>
    protected override Op2DBaseTransform GetTransformOperator()
    {
      return new OpN2DRotate(_nailboard, ValidateOcc, _propEditor);
    }
    protected override QUADATO.Harness.Primitives.ActuatorControls.Transform2D.ManTransformCmdBar GetManCmdBarControl()
    {
      return new ManRotateCmdBar();
    }
    /// <summary>
    /// Occurrences carrying the Rotate flag in DisabledActions are skipped by the operator.
    /// </summary>
    protected override bool ValidateOcc(BaseOccurrence occ)
    {
      return (occ.DisabledActions & OccurrenceActionType.Rotate) == 0;
    }
    #endregion
    public override object Clone()
    {
      return new CmdN2DRotate(_nailboard, _propEditor);
    }
    private void actRotate_Execute(object sender, EventArgs e)
    {
      ConvertVal(actRotate);
    }
    /// <summary>
    /// The angle typed in the box is applied as one rotation, then the transformation is finished.
    /// </summary>
    private void actOK_Execute(object sender, EventArgs e)
    {
      float relR = ConvertVal(actRotate);
      ((OpN2DRotate)_OpWorker).PerformRotationTransformation(relR);
      ((OpN2DRotate)_OpWorker).FinishTransformation();
    }
    /// <summary>
    /// Hides the length version in the translate command. It parses the text as an angle and
    /// rewrites it in angle units.
    /// </summary>
    protected float ConvertVal(QUADATO.Harness.Common.Actions.Action ac)
    {
      float value = 0;
      ConvertProp.ParseAngle(ac.Text, out value);
      ac.Text = ConvertProp.ValueToString(value, UNIT_CLASS.ANGLE);
      return value;
    }
  }
  /// <summary>
  /// Unlike the other two commands, scaling is driven only by the manipulator, with no numeric text
  /// entry.
  /// </summary>
  public class CmdN2DScale : CmdN2DBaseTransform
  {
    protected override RelationAction RelAction { get { return RelationAction.Scale; } }
    public CmdN2DScale(FlexNailboard nailboard, IPropertyReflectionEditor propertyEditor)
      : base(nailboard, propertyEditor)
    {
      _Name = "Scale_Manipulator";
    }
    public override void Execute()
    {
      // The manipulator is attached after the base Execute has created the operator.
      base.Execute();
      ((OpN2DScale)_OpWorker).CurrentManipulator = ((IGraphicsControl2D)_graphicsControl).Scale2DManipulator;
      DoShowActions();
    }
    #region Implement Abstract

    protected override Op2DBaseTransform GetTransformOperator()
    {
      return new OpN2DScale(_nailboard, ValidateOcc, _propEditor);
    }
    protected override QUADATO.Harness.Primitives.ActuatorControls.Transform2D.ManTransformCmdBar GetManCmdBarControl()
    {
      return new ManScaleCmdBar();
    }
    /// <summary>
    /// Occurrences with the Scale flag in DisabledActions are excluded from scaling.
    /// </summary>
    protected override bool ValidateOcc(BaseOccurrence occ)
    {
      return (occ.DisabledActions & OccurrenceActionType.Scale) == 0;
    }
    #endregion
    public override object Clone()
    {
      return new CmdN2DScale(_nailboard, _propEditor);
    }
  }
}
