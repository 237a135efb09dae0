/*
 * Places a text annotation in the 2D scene in two stages, driven by an Op2DInsertAnnotation
 * operator. Stage 0 sets the mark position from typed X/Y values. Stage 1 sets the text, its font
 * and size, and the text position, which is entered either as X/Y or as distance and angle. Text
 * and style changes are pushed to the operator as they are made. When stage 1 finishes on a
 * clipped point, the point index and the renderable it belongs to are kept, so that IsClipped can
 * report the link.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    using QUADATO.Harness.Actuator.Operators.Lib2D;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Actions;
    using Action = QUADATO.Harness.Common.Actions.Action;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Settings;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.Primitives.ActionControls;
    using System;
    using System.Collections.Generic;
    using QUADATO.Harness.Graphics.GraphicsControls;

    public class Cmd2DInsertAnnotation : Base2DDrawCommand
    {
        private Action _actlblx;
        private Action _actlbly;
        private Action _actlbldistance;
        private Action _actlblangle;
        private Action _acttxtx;
        private Action _acttxty;
        private Action _acttxtdistance;
        private Action _acttxtangle;
        private Action _actlbltext;
        private Action _acttxttext;
        private Action _actlblsize;
        private Action _acttxtsize;
        private Action _actlblfont;
        private Action _acttxtfont;
        private Action _actbtnok;
        private Action _actbtnapply;
        private Action _actbtnpolar;
        private Action _actbtnangular;
        private Action _actbtnbold;
        private Action _actbtnitalic;
        private Action _actbtnunderlined;
        private float _xval;
        private float _yval;
        private float _dval;
        private float _aval;
        /// <summary>
        /// Current annotation text and font state. The constructor seeds them from the localized
        /// default text and the given font; the text actions and style buttons update them later.
        /// </summary>
        private string _text;
        private string _textfont;
        private float _textsize;
        private FlexFont _font;
        /// <summary>
        /// Index of the clipped point recorded at the end of stage 1, or -1 when none was captured.
        /// </summary>
        protected int _clpIndex;
        /// <summary>
        /// Renderable that owns that clipped point. It is null when there is none and is cleared
        /// again in Dispose.
        /// </summary>
        protected BaseTransform2DLayerRenderable _rndrLink;

        protected override string LrsKeyBase => "csdAnnotation";

        /// <summary>
        /// Uses the library's default 2D text font.
        /// </summary>
        public Cmd2DInsertAnnotation(IGraphicsControl GraphicsControl, IRenderable Parent) : this(GraphicsControl, Parent, LibrarySettings.Instance.DefaultTextFont2D)
        {
        }

        public Cmd2DInsertAnnotation(IGraphicsControl GraphicsControl, IRenderable Parent, FlexFont defaultFont) : base(GraphicsControl, Parent)
        {
            _text = Singleton<LRS>.Instance["Graphics", "DefaultAnnotationText", "DefaultAnnotationText"];
            _font = defaultFont;
            // The font name is copied only here. Later ConvertFromText calls update _textsize and
            // _font but not _textfont.
            _textfont = _font.GetFont().Name;
            _textsize = _font.Size;
            _clpIndex = -1;
            _rndrLink = null;
            SetTextActions(_acttxttext, _acttxtfont, _acttxtsize, _text, _font, _textsize);
        }

        public override void Dispose()
        {
            _rndrLink = null;
            base.Dispose();
        }

        public override void Execute()
        {
            base.Execute();
            // A new operator is created on each Execute. Its three events send created objects,
            // finished stages and breaks back into this command.
            _OpDraw = new Op2DInsertAnnotation(_graphicsControl, _parentNode);
            ((Op2DInsertAnnotation)_OpDraw).SetDefaultText(_text, _font);
            _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
            _OpDraw.StageFinished += Cmd2DCommand_StepFinished;
            _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
        }

        public override object Clone()
        {
            return new Cmd2DInsertAnnotation(_graphicsControl, _parentNode);
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> list = new List<ActionControlBase>();
            // Stage 0 needs only the mark point, so only the X/Y fields and OK appear. From stage
            // 1 on, the list holds the text controls, the polar/angular switch and the fields for
            // the chosen entry type.
            if (Stage == 0)
            {
                AddPolarActions(list, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
            }
            else
            {
                AddTextActions(list, _actlbltext, _acttxttext, _actlblfont, _acttxtfont, _actlblsize, _acttxtsize, _actbtnbold, _actbtnitalic, _actbtnunderlined, _actbtnapply);
                list.Add(new ActionControlSeparator());
                AddPolarAngularSwitchActions(list, _actbtnpolar, _actbtnangular);
                switch (_EnterType)
                {
                    case PointEnterTypes.Polar:
                        AddPolarActions(list, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
                        break;
                    case PointEnterTypes.Angular:
                        AddAngularActions(list, _actlbldistance, _acttxtdistance, _actlblangle, _acttxtangle, _actbtnok);
                        // In angular mode the distance label is retitled as a length after the
                        // actions are added.
                        _actlbldistance.Text = Singleton<LRS>.Instance["Commands", "Length", "Length"];
                        break;
                }
            }

            return list;
        }

        protected override void SetUpActions()
        {
            // Every action is created up front, whatever the stage, so changing stage or entry
            // type only chooses among existing controls and needs no new ones.
            CreatePolarAngularSwitch(ref _actbtnpolar, ref _actbtnangular);
            CreatePolarActions(ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty, _xval, _yval);
            CreateAngularActions(ref _actlbldistance, ref _acttxtdistance, ref _actlblangle, ref _acttxtangle, _dval, _aval);
            CreateConfirmButton(ref _actbtnok);
            CreateTextActions(ref _actlbltext, ref _acttxttext, ref _actlblfont, ref _acttxtfont, ref _actlblsize, ref _acttxtsize, ref _actbtnbold, ref _actbtnitalic, ref _actbtnunderlined, _text, _textfont, _textsize);
            CreateApplyButton(ref _actbtnapply);
            base.SetUpActions();
        }

        protected override void Cmd2DCommand_StepFinished(object sender, OpStageEventArgs e)
        {
            // Clipping is recorded only at stage 1, and only when the operator reports a clipped
            // point. Otherwise the earlier values (initially -1 and null) remain.
            if (e.StageID == 1 && _OpDraw.ClippedPoint != null)
            {
                _clpIndex = _OpDraw.ClippedPoint.Index;
                _rndrLink = _OpDraw.ClippedPoint.RndrLink;
            }

            // The base handler runs after the clip data is saved, so IsClipped already reflects
            // this stage.
            base.Cmd2DCommand_StepFinished(sender, e);
        }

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

        protected override void ActOK_Execute(object sender, EventArgs e)
        {
            // OK acts by stage. In stage 0 it moves the mark. In stage 1 it applies the text, font
            // and text position together, reading the position as X/Y or as distance and angle,
            // whichever is selected.
            switch (Stage)
            {
                case 0:
                    if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
                    {
                        ((Op2DInsertAnnotation)_OpDraw).SetMarkPosition(_EnterPoint);
                    }

                    break;
                case 1:
                    // An invalid text, font or size entry stops stage 1 before any position is
                    // read.
                    if (_OpDraw != null && ConvertFromText(_acttxttext, _acttxtfont, _acttxtsize, ref _text, ref _textsize, ref _font))
                    {
                        switch (_EnterType)
                        {
                            case PointEnterTypes.Polar:
                                // Both conversions must succeed before either the text or its
                                // position changes.
                                if (_OpDraw != null && ConvertFromText(_acttxttext, _acttxtfont, _acttxtsize, ref _text, ref _textsize, ref _font) && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
                                {
                                    ((Op2DInsertAnnotation)_OpDraw).SetText(_text, _font, false);
                                    ((Op2DInsertAnnotation)_OpDraw).SetTextPosition(_EnterPoint);
                                }

                                break;
                            case PointEnterTypes.Angular:
                                if (_OpDraw != null && ConvertFromText(_acttxttext, _acttxtfont, _acttxtsize, ref _text, ref _textsize, ref _font) && ConvertFromAngular(_acttxtdistance, _acttxtangle, ref _dval, ref _aval))
                                {
                                    ((Op2DInsertAnnotation)_OpDraw).SetText(_text, _font, false);
                                    ((Op2DInsertAnnotation)_OpDraw).SetTextPosition(_EnterPoint);
                                }

                                break;
                        }
                    }

                    break;
            }
        }

        protected override void ActBtnApply_Execute(object sender, EventArgs e)
        {
            // Apply changes only the text and font; the position stays as it is.
            if (_OpDraw != null && ConvertFromText(_acttxttext, _acttxtfont, _acttxtsize, ref _text, ref _textsize, ref _font))
            {
                ((Op2DInsertAnnotation)_OpDraw).SetText(_text, _font);
            }
        }

        protected override void ActBtnBold_Execute(object sender, EventArgs e)
        {
            // With an empty text box the style button does nothing and the flag is not toggled.
            // Otherwise the box text is taken along, so a style toggle also applies any edited
            // text.
            if (_acttxttext.Text != "")
            {
                _text = _acttxttext.Text;
                _font.Bold = !_font.Bold;
                if (_OpDraw != null)
                {
                    ((Op2DInsertAnnotation)_OpDraw).SetText(_text, _font);
                }
            }
        }

        protected override void ActBtnItalic_Execute(object sender, EventArgs e)
        {
            if (_acttxttext.Text != "")
            {
                _text = _acttxttext.Text;
                _font.Italic = !_font.Italic;
                if (_OpDraw != null)
                {
                    ((Op2DInsertAnnotation)_OpDraw).SetText(_text, _font);
                }
            }
        }

        protected override void ActBtnUnderlined_Execute(object sender, EventArgs e)
        {
            if (_acttxttext.Text != "")
            {
                _text = _acttxttext.Text;
                _font.Underlined = !_font.Underlined;
                if (_OpDraw != null)
                {
                    ((Op2DInsertAnnotation)_OpDraw).SetText(_text, _font);
                }
            }
        }

        protected bool IsClipped()
        {
            // True only when stage 1 ended on a clipped point: a non-negative index and a link
            // renderable are both needed.
            return _clpIndex >= 0 && _rndrLink != null;
        }
    }
}
