/*
 * Drives the interactive placement of a 2D dimension through three input stages: a first
 * leader-line point, a second leader-line point entered as x/y or as distance and angle, and then
 * the text style and position. Execute creates an Op2DInsertDimension and routes its
 * object-created, stage-finished and break events back into this command. The OK, Apply and style
 * buttons convert the typed values and push points or the font into that operator.
 * CreateExposedActionList picks the input controls for the current Stage from action fields
 * created in SetUpActions. When a finished stage reports a clipped point, its index and renderable
 * are kept per leader line for IsClipped.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Primitives.ActionControls;
using LRS = QUADATO.Harness.Common.LrsSystem.LRS;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
  public class Cmd2DInsertDimension : Base2DDrawCommand
  {
    /// <summary>
    /// Label, text-box and button actions for the x/y, distance/angle and font/size inputs;
    /// SetUpActions creates all of them through ref parameters, so they are null before it runs.
    /// </summary>
    private QUADATO.Harness.Common.Actions.Action _actlblx;
    private QUADATO.Harness.Common.Actions.Action _actlbly;
    private QUADATO.Harness.Common.Actions.Action _actlbldistance;
    private QUADATO.Harness.Common.Actions.Action _actlblangle;
    private QUADATO.Harness.Common.Actions.Action _acttxtx;
    private QUADATO.Harness.Common.Actions.Action _acttxty;
    private QUADATO.Harness.Common.Actions.Action _acttxtdistance;
    private QUADATO.Harness.Common.Actions.Action _acttxtangle;
    private QUADATO.Harness.Common.Actions.Action _actlblsize;
    private QUADATO.Harness.Common.Actions.Action _acttxtsize;
    private QUADATO.Harness.Common.Actions.Action _actlblfont;
    private QUADATO.Harness.Common.Actions.Action _acttxtfont;
    private QUADATO.Harness.Common.Actions.Action _actbtnok;
    private QUADATO.Harness.Common.Actions.Action _actbtnapply;
    private QUADATO.Harness.Common.Actions.Action _actbtnpolar;
    private QUADATO.Harness.Common.Actions.Action _actbtnangular;
    private QUADATO.Harness.Common.Actions.Action _actbtnbold;
    private QUADATO.Harness.Common.Actions.Action _actbtnitalic;
    private QUADATO.Harness.Common.Actions.Action _actbtnunderlined;
    /// <summary>
    /// Last values converted from the polar and angular inputs. ConvertFromPolar and
    /// ConvertFromAngular write them by ref, and SetUpActions uses them to prefill the fields.
    /// </summary>
    private float _xval;
    private float _yval;
    private float _dval;
    private float _aval;
    /// <summary>
    /// Font name and size read from _font in the constructor, used to prefill the font and size
    /// text fields.
    /// </summary>
    private string _textfont;
    private float _textsize;
    /// <summary>
    /// Font shared by all text operations; the style buttons flip flags on it, and InsertDimesnion
    /// hands it to each new operator as the default.
    /// </summary>
    private FlexFont _font;
    /// <summary>
    /// Clipped-point indices for the first and second leader lines; -1 means no clip has been
    /// recorded.
    /// </summary>
    protected int _clpIndex1;
    protected int _clpIndex2;
    protected BaseTransform2DLayerRenderable _rndrLink1;
    protected BaseTransform2DLayerRenderable _rndrLink2;
    /// <summary>
    /// Passed unchanged to the operator; it is null when the command is built through the
    /// three-argument constructor.
    /// </summary>
    protected DisplayConfiguration _displayConfiguration;

    /// <summary>
    /// Uses the library-wide default 2D text font and no display configuration.
    /// </summary>
    public Cmd2DInsertDimension(IGraphicsControl GraphicsControl, IRenderable Parent, QUADATO.Harness.Core.CmdRunEnv RuntimeEnvironment)
      : this(GraphicsControl, Parent, QUADATO.Harness.Core.Settings.LibrarySettings.Instance.DefaultTextFont2D, RuntimeEnvironment, null) { }

    public Cmd2DInsertDimension(IGraphicsControl GraphicsControl, IRenderable Parent, FlexFont defaultFont, QUADATO.Harness.Core.CmdRunEnv RuntimeEnvironment, DisplayConfiguration displayConfiguration)
      : base(GraphicsControl, Parent)
    {
      _displayConfiguration = displayConfiguration;
      _font = defaultFont;
      _textfont = _font.GetFont().Name;
      _textsize = _font.Size;
      // Both leader lines count as not clipped until Cmd2DCommand_StepFinished records a clipped
      // point.
      _clpIndex1 = _clpIndex2 = -1;
      this.RuntimeEnvironment = RuntimeEnvironment;
      SetTextActions(_acttxtfont, _acttxtsize, _font, _textsize);
    }

    public override void Dispose()
    {
      // Releases the display configuration and the linked renderables before the base class
      // disposes.
      _displayConfiguration = null;
      _rndrLink1 = _rndrLink2 = null;
      base.Dispose();
    }

    public override void Execute()
    {
      base.Execute();
      InsertDimesnion();
    }

    public override object Clone()
    {
      // The copy is built through the three-argument constructor, so it starts with the library
      // default font and a null display configuration rather than this command's font and
      // configuration.
      return new Cmd2DInsertDimension(_graphicsControl, _parentNode, this.RuntimeEnvironment);
    }

    protected override List<QUADATO.Harness.Core.Common.ActionControlBase> CreateExposedActionList()
    {
      List<QUADATO.Harness.Core.Common.ActionControlBase> list = new List<QUADATO.Harness.Core.Common.ActionControlBase>();
      // Stage 0 shows x/y entry for the first leader line. Stage 1 adds a polar/angular switch and
      // shows the inputs for the chosen mode. Stage 2 shows the font controls above x/y entry for
      // the text position.
      switch (Stage)
      {
        case 0:
          AddPolarActions(list, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
          break;
        case 1:
          AddPolarAngularSwitchActions(list, _actbtnpolar, _actbtnangular);
          switch (_EnterType)
          {
            case PointEnterTypes.Polar:
              AddPolarActions(list, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
              break;
            case PointEnterTypes.Angular:
              AddAngularActions(list, _actlbldistance, _acttxtdistance, _actlblangle, _acttxtangle, _actbtnok);
              // In angular mode the distance label is reset to the localized Commands/Length entry
              // each time this list is built.
              _actlbldistance.Text = Singleton<LRS>.Instance["Commands", "Length", "Length"];
              break;
          }
          break;
        case 2:
          AddTextActions(list, _actlblfont, _acttxtfont, _actlblsize, _acttxtsize, _actbtnbold, _actbtnitalic, _actbtnunderlined, _actbtnapply);
          list.Add(new ActionControlSeparator());
          AddPolarActions(list, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
          break;
      }
      return list;
    }

    protected override void SetUpActions()
    {
      CreatePolarAngularSwitch(ref _actbtnpolar, ref _actbtnangular);
      CreatePolarActions(ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty, _xval, _yval);
      CreateAngularActions(ref _actlbldistance, ref _acttxtdistance, ref _actlblangle, ref _acttxtangle, _dval, _aval);
      CreateConfirmButton(ref _actbtnok);
      CreateTextActions(ref _actlblfont, ref _acttxtfont, ref _actlblsize, ref _acttxtsize, ref _actbtnbold, ref _actbtnitalic, ref _actbtnunderlined, _textfont, _textsize);
      CreateApplyButton(ref _actbtnapply);
      base.SetUpActions();
    }

    protected override string LrsKeyBase
    {
      get { return "csdDimension"; }
    }

    protected override void Cmd2DCommand_StepFinished(object sender, OpStageEventArgs e)
    {
      // Without a clipped point nothing is recorded, so the index and renderable for that stage
      // keep their earlier values, which start as -1 and null.
      if (_OpDraw.ClippedPoint != null)
      {
        switch (e.StageID)
        {
          // Example: a point snapped to index 3 of a renderable at stage ID 2 sets _clpIndex2 to 3
          // and _rndrLink2 to that renderable, after which IsClipped returns true.
          case 1:
            _clpIndex1 = _OpDraw.ClippedPoint.Index;
            _rndrLink1 = _OpDraw.ClippedPoint.RndrLink;
            break;
          case 2:
            _clpIndex2 = _OpDraw.ClippedPoint.Index;
            _rndrLink2 = _OpDraw.ClippedPoint.RndrLink;
            break;
        }
      }
      // Clip data is stored before the base handler runs, so anything the base triggers already
      // sees it.
      base.Cmd2DCommand_StepFinished(sender, e);
    }

    /// <summary>
    /// Typed x, y and distance values go through TryConvertToDistance; only the angle field uses
    /// TryConvertToAngle.
    /// </summary>
    protected override void ActTxtX_Execute(object sender, EventArgs e)
    {
      TryConvertToDistance(_acttxtx);
    }

    protected override void ActTxtY_Execute(object sender, EventArgs e)
    {
      TryConvertToDistance(_acttxty);
    }

    protected override void ActTxtDistance_Execute(object sender, EventArgs e)
    {
      TryConvertToDistance(_acttxtdistance);
    }

    protected override void ActTxtAngle_Execute(object sender, EventArgs e)
    {
      TryConvertToAngle(_acttxtangle);
    }

    /// <summary>
    /// Each branch acts only when an operator exists and the typed values convert. The converters
    /// write the parsed numbers into the fields by ref, and _EnterPoint is then handed to the
    /// operator.
    /// </summary>
    protected override void ActOK_Execute(object sender, EventArgs e)
    {
      switch (Stage)
      {
        case 0:
          // Stage 0 sets the point of the first leader line from x/y.
          if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
          {
            ((Op2DInsertDimension)_OpDraw).SetLeaderLine1(_EnterPoint);
          }
          break;
        case 1:
          switch (_EnterType)
          {
            case PointEnterTypes.Polar:
              if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
              {
                ((Op2DInsertDimension)_OpDraw).SetLeaderLine2(_EnterPoint);
              }
              break;
            case PointEnterTypes.Angular:
              // In angular mode the second leader-line point comes from distance and angle instead
              // of x and y.
              if (_OpDraw != null && ConvertFromAngular(_acttxtdistance, _acttxtangle, ref _dval, ref _aval))
              {
                ((Op2DInsertDimension)_OpDraw).SetLeaderLine2(_EnterPoint);
              }
              break;
          }
          break;
        case 2:
          // In stage 2 the font and size are converted and the font is sent with false, then the
          // x/y inputs position the text; both enter-type branches take the same x/y path.
          if (_OpDraw != null && ConvertFromText(_acttxtfont, _acttxtsize, ref _textsize, ref _font))
          {
            switch (_EnterType)
            {
              case PointEnterTypes.Polar:
                if (_OpDraw != null && ConvertFromText(_acttxtfont, _acttxtsize, ref _textsize, ref _font) && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
                {
                  ((Op2DInsertDimension)_OpDraw).SetText(_font, false);
                  ((Op2DInsertDimension)_OpDraw).SetTextPosition(_EnterPoint);
                }
                break;
              case PointEnterTypes.Angular:
                if (_OpDraw != null && ConvertFromText(_acttxtfont, _acttxtsize, ref _textsize, ref _font) && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
                {
                  ((Op2DInsertDimension)_OpDraw).SetText(_font, false);
                  ((Op2DInsertDimension)_OpDraw).SetTextPosition(_EnterPoint);
                }
                break;
            }
          }
          break;
      }
    }

    protected override void ActBtnApply_Execute(object sender, EventArgs e)
    {
      // Apply converts only the font and size and re-sends the font with true, without moving the
      // text.
      if (_OpDraw != null && ConvertFromText(_acttxtfont, _acttxtsize, ref _textsize, ref _font))
      {
        ((Op2DInsertDimension)_OpDraw).SetText(_font, true);
      }
    }

    protected override void ActBtnBold_Execute(object sender, EventArgs e)
    {
      // The flag is flipped on _font even when no operator exists yet; InsertDimesnion then passes
      // the changed font to the next operator as its default.
      _font.Bold = !_font.Bold;
      if (_OpDraw != null)
      {
        ((Op2DInsertDimension)_OpDraw).SetText(_font, true);
      }
    }

    protected override void ActBtnItalic_Execute(object sender, EventArgs e)
    {
      // Same toggle-and-refresh pattern as bold, applied to italic.
      _font.Italic = !_font.Italic;
      if (_OpDraw != null)
      {
        ((Op2DInsertDimension)_OpDraw).SetText(_font, true);
      }
    }

    protected override void ActBtnUnderlined_Execute(object sender, EventArgs e)
    {
      _font.Underlined = !_font.Underlined;
      if (_OpDraw != null)
      {
        ((Op2DInsertDimension)_OpDraw).SetText(_font, true);
      }
    }

    protected virtual void InsertDimesnion()
    {
      // Creates the operator, gives it the current font as its default, and subscribes this
      // command's created, stage-finished and break handlers. The method is virtual, so derived
      // commands can replace this setup.
      _OpDraw = new Op2DInsertDimension(_graphicsControl, _parentNode, this.RuntimeEnvironment, _displayConfiguration);
      ((Op2DInsertDimension)_OpDraw).SetDefaultFont(_font);
      _OpDraw.ObjectCreated += new OpCreateObjectEventHandler(Cmd2DCommand_ObjectCreated);
      _OpDraw.StageFinished += new OpStageFinishedEventHandler(Cmd2DCommand_StepFinished);
      _OpDraw.OperatorBreak += new OpBreak(Cmd2DCommand_KillMe);
    }

    /// <summary> 
    /// Gibt zurck ob die 1. oder die 2. Anfhrungslinie geclipt wird.
    /// </summary>
    protected bool IsClipped()
    {
      // A leader line counts as clipped only when its index is non-negative and its renderable
      // link is set. If one side has -1 or a null link, the result depends on the other side
      // alone.
      return (_clpIndex1 >= 0 && _rndrLink1 != null) || (_clpIndex2 >= 0 && _rndrLink2 != null);
    }
  }
}
