/*
 * Drives a 2D measuring tool. Each Execute builds an Op2DMeasure operator, and three actions
 * switch it between single and chain measuring or clear its scene. The chosen mode lives in
 * _chainMeasure, which sets up both the operator and the checked state of the two radio controls,
 * so a mode picked earlier carries into the next Execute. Every action handler casts _OpDraw, so
 * Execute must have created the operator before any action fires.
 */
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.ActionControls;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
  public class Cmd2DMeasure : Base2DDrawCommand
  {
    /// <summary>
    /// Created in SetUpActions; their handlers act on the operator built by Execute.
    /// </summary>
    private Action _actSnglMes,_actChainMes,_actClear;
    private bool _chainMeasure;
    protected FlexFont _DefFont;

    public Cmd2DMeasure(IGraphicsControl GraphicsControl, IRenderable Parent, FlexFont defFont):base(GraphicsControl,Parent)
    {
      _DefFont = defFont;

    }

    public override void Execute()
    {
      base.Execute();

      // The operator starts in the mode chosen last, or single mode on a fresh or cloned command,
      // where the bool is still false.
      _OpDraw = new Op2DMeasure(_graphicsControl, _parentNode, _DefFont, _chainMeasure);
      // Only stage changes are forwarded, so the command's Stage mirrors the operator's.
      _OpDraw.StageFinished += _OpDraw_StageFinished;
    }

    public override object Clone()
    {
      // The clone gets the same control, parent and font but not _chainMeasure, so it starts in
      // single mode.
      return new Cmd2DMeasure(_graphicsControl, _parentNode, _DefFont);
    }

    protected override List<ActionControlBase> CreateExposedActionList()
    {
      // Both radios share the "aMode" group, and their initial states are opposite values of
      // _chainMeasure, so exactly one starts checked.
      return new List<ActionControlBase>
      {
        new ActionControlRadio(_actSnglMes, "aMode","SingleMes", !_chainMeasure),
        new ActionControlRadio(_actChainMes, "aMode","ChainMes", _chainMeasure),
        new ActionControlButton(_actClear, ACTION_GROUP_COMMAND, "ClearScene"),
      };
    }

    protected override void SetUpActions()
    {
      _actSnglMes = new Action();
      _actSnglMes.ShortCut = System.Windows.Forms.Keys.S;

      _actSnglMes.Name = "SingleMes";
      _actSnglMes.Text = "Single Measure";
      _actSnglMes.Image = Actuator.Properties.Resources._16_Measure.ToBitmap();

      _actSnglMes.Execute += new System.EventHandler(ActSnglMes_Execute);

      _actionListProvider.AddAction(_actSnglMes);

      _actChainMes = new Action();
      _actChainMes.ShortCut = System.Windows.Forms.Keys.C;

      _actChainMes.Name = "ChainMes";
      _actChainMes.Text = "Chain Measure";
      _actChainMes.Image = Actuator.Properties.Resources._16_MeasureSteps.ToBitmap();

      _actChainMes.Execute += new System.EventHandler(ActChainMes_Execute);

      _actionListProvider.AddAction(_actChainMes);

      _actClear = new Action();
      _actClear.ShortCut = System.Windows.Forms.Keys.Delete;
      _actClear.Name = "Clear";
      _actClear.Text = "Clear";
      _actClear.Execute += new System.EventHandler(ActClear_Execute);

      _actionListProvider.AddAction(_actClear);

      // Base setup runs only after the three actions are registered with the provider.
      base.SetUpActions();
    }

    protected override string LrsKeyBase
    {
      get { return "csdMeasure2D"; }
    }

    void _OpDraw_StageFinished(object sender, Graphics.Operators.OpStageEventArgs e)
    {
      Stage = e.StageID;
    }

    /// <summary>
    /// The field is assigned inside the argument, so the mode is both kept for later Executes and
    /// pushed to the live operator.
    /// </summary>
    private void ActChainMes_Execute(object sender, System.EventArgs e)
    {
      ((Op2DMeasure)_OpDraw).SetMeasureMode(_chainMeasure = true);
    }

    private void ActSnglMes_Execute(object sender, System.EventArgs e)
    {
      ((Op2DMeasure)_OpDraw).SetMeasureMode(_chainMeasure = false);
    }

    private void ActClear_Execute(object sender, System.EventArgs e)
    {
      ((Op2DMeasure)_OpDraw).ClearScene();
    }

  }
}
