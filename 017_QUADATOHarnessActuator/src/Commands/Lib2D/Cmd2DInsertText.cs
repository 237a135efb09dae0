/*
 * Places a single 2D text item whose content, font, size, style and x/y position come from typed
 * inputs. The constructor loads a localized default text and the given font with a right/bottom
 * location. Execute creates an Op2DInsertText seeded with them, colours it against the background
 * and subscribes to its created and break events. Apply and the bold, italic and underline buttons
 * refresh the operator's text in place. OK converts both the position and the text before placing
 * it.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Common;
using Action = QUADATO.Harness.Common.Actions.Action;
using LRS = QUADATO.Harness.Common.LrsSystem.LRS;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
  public class Cmd2DInsertText : Base2DDrawCommand
  {
    #region declaration of actions
    private Action _actlblx;
    private Action _actlbly;
    private Action _acttxtx;
    private Action _acttxty;
    private Action _actlbltext;
    private Action _acttxttext;
    private Action _actlblsize;
    private Action _acttxtsize;
    private Action _actlblfont;
    private Action _acttxtfont;
    private Action _actbtnok;
    private Action _actbtnapply;
    private Action _actbtnbold;
    private Action _actbtnitalic;
    private Action _actbtnunderlined;
    #endregion
    #region actionmember
    private float _xval;
    private float _yval;
    private string _text;
    private string _textfont;
    private float _textsize;
    private FlexFont _font;
    /// <summary>
    /// Right/bottom anchor given to the operator once in Execute; nothing in this class changes it
    /// afterwards.
    /// </summary>
    private FlexLocation _textLocation;
    #endregion

    #region constructors
    public Cmd2DInsertText(IGraphicsControl GraphicsControl, IRenderable Parent) : this(GraphicsControl, Parent, LibrarySettings.Instance.DefaultTextFont2D) { }

    public Cmd2DInsertText(IGraphicsControl GraphicsControl, IRenderable Parent, FlexFont defaultFont) : base(GraphicsControl, Parent)
    {
      // The localized default text fills the text field and becomes the operator's initial
      // content.
      _text = Singleton<LRS>.Instance["Graphics", "DefaultTextText", "DefaultTextText"];
      _font = defaultFont;
      _textfont = _font.GetFont().Name;
      _textsize = _font.Size;
      _textLocation = new FlexLocation(TxtHLocation.Right, TxtVLocation.Bottom);

      SetTextActions(_acttxttext, _acttxtfont, _acttxtsize, _text, _font, _textsize);
    }
    #endregion

    public override void Execute()
    {
      base.Execute();
      _OpDraw = new Op2DInsertText(_graphicsControl, _parentNode);
      ((Op2DInsertText)_OpDraw).SetDefaultText(_text, _font, _textLocation);

      // Applies the background-dependent colour before any event handler is attached.
      UpdateOpColorFromBackground(_OpDraw);

      // Only ObjectCreated and OperatorBreak are wired; no StageFinished handler is attached here.
      _OpDraw.ObjectCreated += new Graphics.Operators.OpCreateObjectEventHandler(Cmd2DCommand_ObjectCreated);
      _OpDraw.OperatorBreak += new Graphics.Operators.OpBreak(Cmd2DCommand_KillMe);
    }

    #region overrides
    public override object Clone()
    {
      return new Cmd2DInsertText(_graphicsControl, _parentNode);
    }
    /// <summary>
    /// The same controls are exposed in every stage: text inputs, a separator, then x/y inputs with
    /// OK.
    /// </summary>
    protected override List<ActionControlBase> CreateExposedActionList()
    {
      List<ActionControlBase> exposedActions = new List<ActionControlBase>();
      AddTextActions(exposedActions, _actlbltext, _acttxttext, _actlblfont, _acttxtfont, _actlblsize, _acttxtsize, _actbtnbold, _actbtnitalic, _actbtnunderlined, _actbtnapply);

      exposedActions.Add(new Primitives.ActionControls.ActionControlSeparator());
      AddPolarActions(exposedActions, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
      return exposedActions;
    }

    protected override void SetUpActions()
    {
      // Font name and size are read directly from _font here rather than from _textfont and
      // _textsize.
      CreateTextActions(ref _actlbltext, ref _acttxttext, ref _actlblfont, ref _acttxtfont, ref _actlblsize, ref _acttxtsize, ref _actbtnbold, ref _actbtnitalic, ref _actbtnunderlined, _text, _font.GetFont().Name, _font.Size);
      CreateApplyButton(ref _actbtnapply);
      CreatePolarActions(ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty, _xval, _yval);
      CreateConfirmButton(ref _actbtnok);

      base.SetUpActions();
    }
    protected override string LrsKeyBase
    {
      get { return "csdText"; }
    }

    protected override void ActTxtX_Execute(object sender, EventArgs e)
    {
      TryConvertToDistance(_acttxtx);
    }

    protected override void ActTxtY_Execute(object sender, EventArgs e)
    {
      TryConvertToDistance(_acttxty);
    }

    protected override void ActOK_Execute(object sender, EventArgs e)
    {
      // Because of short-circuiting, the text fields are not read when x/y fail to convert. On
      // success the text is set with false and moved to _EnterPoint.
      if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval) && ConvertFromText(_acttxttext, _acttxtfont, _acttxtsize, ref _text, ref _textsize, ref _font))
      {
        ((Op2DInsertText)_OpDraw).SetText(_text, _font, false);
        ((Op2DInsertText)_OpDraw).SetTextPosition(_EnterPoint);
      }
    }

    protected override void ActBtnApply_Execute(object sender, EventArgs e)
    {
      // Apply converts only the text, font and size fields and leaves the position unchanged.
      if (_OpDraw != null && ConvertFromText(_acttxttext, _acttxtfont, _acttxtsize, ref _text, ref _textsize, ref _font))
      {
        ((Op2DInsertText)_OpDraw).SetText(_text, _font, true);
      }
    }

    protected override void ActBtnBold_Execute(object sender, EventArgs e)
    {
      // With an empty text field the button does nothing and the bold flag is not flipped.
      // Otherwise the field's text is copied into _text first, so the operator receives the
      // current text together with the new style.
      if (_acttxttext.Text != "")
      {
        _text = _acttxttext.Text;
        _font.Bold = !_font.Bold;
        if (_OpDraw != null)
        {
          ((Op2DInsertText)_OpDraw).SetText(_text, _font, true);
        }
      }
    }

    protected override void ActBtnItalic_Execute(object sender, EventArgs e)
    {
      if (_acttxttext.Text != "")
      {
        // Same empty-field check and text copy as bold, toggling italic.
        _text = _acttxttext.Text;
        _font.Italic = !_font.Italic;
        if (_OpDraw != null)
        {
          ((Op2DInsertText)_OpDraw).SetText(_text, _font, true);
        }
      }
    }

    protected override void ActBtnUnderlined_Execute(object sender, EventArgs e)
    {
      if (_acttxttext.Text != "")
      {
        // Same empty-field check and text copy as bold, toggling underline.
        _text = _acttxttext.Text;
        _font.Underlined = !_font.Underlined;
        if (_OpDraw != null)
        {
          ((Op2DInsertText)_OpDraw).SetText(_text, _font, true);
        }
      }
    }
    #endregion
  }
}
