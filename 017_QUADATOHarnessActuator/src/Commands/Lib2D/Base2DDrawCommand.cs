/*
 * Base class for interactive 2D drawing commands. It drives a drawing operator held in _OpDraw and
 * handles that operator's ObjectCreated, StageFinished and OperatorBreak events. It builds toolbar
 * actions and their controls, so the user can type a point as absolute X/Y or as a distance and
 * angle from the last stage point, and can also set text font properties or two counts. Typed text
 * is read through unit-aware properties, and a warning box appears when non-empty text fails to
 * parse. Each finished stage advances _Step and rebuilds the action bar. Object creation stores
 * _CreatedEntity and finishes the command, and Undo/Redo then remove and re-add that entity under
 * the parent node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Primitives.Editors;
using Action = QUADATO.Harness.Common.Actions.Action;
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    /// <summary>
    /// Every Act*_Execute hook below is empty, so a concrete command gets its button behaviour only
    /// by overriding those hooks.
    /// </summary>
    public abstract class Base2DDrawCommand : BaseActionCmd
    {
        protected Action _ActHlpNothing;

        protected Action _ActHlpKeypoints;

        protected Action _ActHlpFreeGrid;

        protected Action _ActHlpFixGrid;

        /// <summary>
        /// Number of operator stages completed so far, starting at 0. Cmd2DCommand_StepFinished
        /// increments it after logging, so the log shows the value from before the stage.
        /// </summary>
        protected int _Step;

        /// <summary>
        /// Chooses which coordinate controls are shown: Polar means absolute X/Y and Angular means
        /// distance plus angle from _StepPoint. The field starts as Polar because that member is 0,
        /// and the two radio handlers at the end of the class change it.
        /// </summary>
        protected PointEnterTypes _EnterType;

        /// <summary>
        /// Suspend and Awake dereference this without a null check, so they must only run before
        /// CancelOperators sets it to null.
        /// </summary>
        protected Base2DDrawWithHelpers _OpDraw;

        /// <summary>
        /// Comes from the operator's ObjectCreated event. UndoName, UndoDescription, Undo and Redo
        /// all read it, so they need an object to have been created first.
        /// </summary>
        protected IRenderable _CreatedEntity;

        /// <summary>
        /// Point reported with the last finished stage. ConvertFromAngular measures distance and
        /// angle from it.
        /// </summary>
        protected Point3 _StepPoint;

        /// <summary>
        /// Written only by a successful ConvertFromPolar or ConvertFromAngular; a failed conversion
        /// leaves the previous point in place.
        /// </summary>
        protected Point3 _EnterPoint;

        /// <summary>
        /// Parser for lengths. Parse reads text, ValueHolder.NumVal gives the number, and
        /// ValueString gives the parser's formatted text.
        /// </summary>
        private QUADATO.Harness.Core.Props.Property _converttolength;

        private QUADATO.Harness.Core.Props.Property _converttodouble;

        private QUADATO.Harness.Core.Props.Property _converttoangle;

        /// <summary>
        /// Created in AddTextActions and read by both ConvertFromText overloads, so the text
        /// controls must be built before any text conversion runs.
        /// </summary>
        private ActionControlCombo _actComboFont;

        protected string _UndoName = "";

        protected string _UndoDescription = "";

        /// <summary>
        /// Colour that UpdateOpColorFromBackground contrasts the operator colour against; a derived
        /// command can override it for a different background.
        /// </summary>
        protected virtual FlexColor BackgroundColor => LibrarySettings.Instance.Background2DColor1;

        /// <summary>
        /// Creates the three parsers once per command so every conversion reuses them, and sets the
        /// base _repeatable flag.
        /// </summary>
        public Base2DDrawCommand(IGraphicsControl GraphicsControl, IRenderable Parent)
            : base(GraphicsControl, Parent)
		{
			// The three properties differ only in their unit class, and that unit class decides
			// how typed text such as a length or an angle is interpreted.
			_converttolength = new QUADATO.Harness.Core.Props.Property((QUADATO.Harness.Common.UNIT_CLASS)7, "ToLength", (QUADATO.Harness.Common.PROP_TYPE)2);
			_converttodouble = new QUADATO.Harness.Core.Props.Property((QUADATO.Harness.Common.UNIT_CLASS)110, "ToDouble", (QUADATO.Harness.Common.PROP_TYPE)2);
			_converttoangle = new QUADATO.Harness.Core.Props.Property((QUADATO.Harness.Common.UNIT_CLASS)5, "ToAngle", (QUADATO.Harness.Common.PROP_TYPE)2);
            _repeatable = true;
        }


        #region Overrides 
        /// <summary>
        /// The Create* methods subscribe this hook and the ones below to their button's Execute
        /// event, so an override runs when the matching control fires.
        /// </summary>
        protected virtual void ActOK_Execute(object sender, EventArgs e)
        {
            // implement in derived
        }


        protected virtual void ActFinish_Execute(object sender, EventArgs e)
        {
            // implement in derived
        }


        protected virtual void ActBtnBold_Execute(object sender, EventArgs e)
        {
            // implement in derived
        }

        protected virtual void ActBtnUnderlined_Execute(object sender, EventArgs e)
        {
            // implement in derived
        }

        protected virtual void ActBtnItalic_Execute(object sender, EventArgs e)
        {
            // implement in derived
        }

        protected virtual void ActBtnApply_Execute(object sender, EventArgs e)
        {
            // implement in derived
        }

        protected virtual void ActTxtX_Execute(object sender, EventArgs e)
        {
            // implement in derived
        }

        protected virtual void ActTxtY_Execute(object sender, EventArgs e)
        {
            // implement in derived
        }

        protected virtual void ActTxtDistance_Execute(object sender, EventArgs e)
        {
            // implement in derived
        }

        protected virtual void ActTxtAngle_Execute(object sender, EventArgs e)
        {
            // implement in derived
        }


        /// <summary>
        /// The getter reports the created entity's name, while the setter only stores into
        /// _UndoName, so a value that is set is not what the getter returns.
        /// </summary>
        public override string UndoName
        {
            get
            {
                return _CreatedEntity.Name;
            }
            set
            {
                _UndoName = value;
            }
        }

        /// <summary>
        /// Like UndoName, the getter reads _CreatedEntity (its ID as text) and the setter writes a
        /// separate field.
        /// </summary>
        public override string UndoDescription
        {
            get
            {
                return _CreatedEntity.ID.ToString();
            }
            set
            {
                _UndoDescription = value;
            }
        }

        /// <summary>
        /// Removes the entity but does not dispose it, so Redo can add the same object back. A
        /// render follows so the view shows the change at once.
        /// </summary>
        public override void Undo()
        {
            _parentNode.Remove(_CreatedEntity);
            _graphicsControl.Render();
        }

        public override void Redo()
        {
            _parentNode.Add(_CreatedEntity);
            _graphicsControl.Render();
        }


        /// <summary>
        /// Detaches the operator without disposing it, so Awake can reattach the same instance and
        /// continue from its current stage.
        /// </summary>
        public override void Suspend()
        {
            DoHideActions();
            _OpDraw.Detach();
            _cmdStatus = CommandStatus.SUSPENDED;
        }

        public override void Awake()
        {
            DoShowActions();
            _OpDraw.Attach();
            _cmdStatus = CommandStatus.WORKING;
        }


        /// <summary>
        /// An object the operator is still building is taken out of the parent and disposed before
        /// CancelOperators runs. The order matters because CancelOperators sets _OpDraw to null,
        /// and the half-built object could not be reached after that.
        /// </summary>
        public override void Break()
        {
            if (_OpDraw != null && _OpDraw.CreatedObject != null)
            {
                _parentNode.Remove(_OpDraw.CreatedObject);
                _OpDraw.CreatedObject.Dispose();
            }
            CancelOperators();
            _graphicsControl.Render();
            base.Break();
        }

        /// <summary>
        /// Only the operator is released here; the created entity stays in the parent node.
        /// </summary>
        public override void Finish()
        {
            CancelOperators();
            base.Finish();
        }

        /// <summary>
        /// The created entity is disposed only when _unDone is set; otherwise it is left alone.
        /// </summary>
        public override void Dispose()
        {
            CancelOperators();
            if (_CreatedEntity != null && _unDone)
            {
                _CreatedEntity.Dispose();
            }
            base.Dispose();
        }
        #endregion overrides

        #region Action Declarations
        /// <summary>
        /// Builds the two mode buttons and registers them with the action list provider. Their
        /// private handlers switch _EnterType and rebuild the bar. The ref parameters hand the new
        /// actions back to the caller for AddPolarAngularSwitchActions.
        /// </summary>
        protected void CreatePolarAngularSwitch(ref Action actBtnPolar, ref Action actBtnAngular)
        {
            actBtnPolar = new Action();
            actBtnPolar.Name = "Point";
            actBtnPolar.Text = "Point";
            actBtnPolar.Image = Resources._16_Next_Point.ToBitmap();
            actBtnPolar.Execute += new EventHandler(ActPolar_Execute);
            _actionListProvider.AddAction(actBtnPolar);
            actBtnAngular = new Action();
            actBtnAngular.Name = "Distance";
            actBtnAngular.Text = "Distance";
            actBtnAngular.Image = Resources._16_Next_DistanceAngle.ToBitmap();
            actBtnAngular.Execute += new EventHandler(ActAngular_Execute);
            _actionListProvider.AddAction(actBtnAngular);
        }

        /// <summary>
        /// The value actions start as the float's ToString under the current culture, so 12.5f
        /// shows "12.5" (or "12,5" where comma is the decimal mark). The label actions have no
        /// handler because they only display text.
        /// </summary>
        protected void CreatePolarActions(ref Action actLblX, ref Action actTxtX, ref Action actLblY, ref Action actTxtY, float xVal, float yVal)
        {
            actLblX = new Action();
            actLblX.Name = "Xcoord";
            actLblX.Text = " X:";
            _actionListProvider.AddAction(actLblX);
            actTxtX = new Action();
            actTxtX.Name = "XcoordVal";
            actTxtX.Text = xVal.ToString();
            actTxtX.LRSable = false;
            actTxtX.Execute += new EventHandler(ActTxtX_Execute);
            _actionListProvider.AddAction(actTxtX);
            actLblY = new Action();
            actLblY.Name = "Ycoord";
            actLblY.Text = " Y:";
            _actionListProvider.AddAction(actLblY);
            actTxtY = new Action();
            actTxtY.Name = "YcoordVal";
            actTxtY.Text = yVal.ToString();
            actTxtY.LRSable = false;
            actTxtY.Execute += new EventHandler(ActTxtY_Execute);
            _actionListProvider.AddAction(actTxtY);
        }

        /// <summary>
        /// Builds the distance pair and then the angle pair, in that order, so they register one
        /// after the other.
        /// </summary>
        protected void CreateAngularActions(ref Action actLblDistance, ref Action actTxtDistance, ref Action actLblAngle, ref Action actTxtAngle, float dVal, float aVal)
        {
            CreateDistanceAction(ref actLblDistance, ref actTxtDistance, dVal);
            CreateAngleAction(ref actLblAngle, ref actTxtAngle, aVal);
        }

        protected void CreateDistanceAction(ref Action actLblDistance, ref Action actTxtDistance, float dVal)
        {
            actLblDistance = new Action();
            actLblDistance.Name = "Distance";
            actLblDistance.Text = " Distance:";
            _actionListProvider.AddAction(actLblDistance);
            actTxtDistance = new Action();
            actTxtDistance.Name = "DistanceVal";
            actTxtDistance.Text = dVal.ToString();
            actTxtDistance.LRSable = false;
            actTxtDistance.Execute += new EventHandler(ActTxtDistance_Execute);
            _actionListProvider.AddAction(actTxtDistance);
        }

        protected void CreateAngleAction(ref Action actLblAngle, ref Action actTxtAngle, float aVal)
        {
            actLblAngle = new Action();
            actLblAngle.Name = "Angle";
            actLblAngle.Text = " Angle:";
            _actionListProvider.AddAction(actLblAngle);
            actTxtAngle = new Action();
            actTxtAngle.Name = "AngleVal";
            actTxtAngle.Text = aVal.ToString();
            actTxtAngle.LRSable = false;
            actTxtAngle.Execute += new EventHandler(ActTxtAngle_Execute);
            _actionListProvider.AddAction(actTxtAngle);
        }

        protected void CreateConfirmButton(ref Action actBtnOK)
        {
            actBtnOK = new Action();
            actBtnOK.Name = "EnterVals";
            actBtnOK.Text = "OK";
            actBtnOK.Execute += new EventHandler(ActOK_Execute);
            _actionListProvider.AddAction(actBtnOK);
        }

        protected void CreateFinishButton(ref Action actBtnFinish)
        {
            actBtnFinish = new Action();
            actBtnFinish.Name = "Finish";
            actBtnFinish.Text = "Finish";
            actBtnFinish.Execute += new EventHandler(ActFinish_Execute);
            _actionListProvider.AddAction(actBtnFinish);
        }

        /// <summary>
        /// Font-only variant: it passes useText false, so no text actions are created, and the
        /// local text placeholders stay null and are thrown away.
        /// </summary>
        protected void CreateTextActions(ref Action actLblFont, ref Action actTxtFont, ref Action actLblSize, ref Action actTxtSize, ref Action actBtnBold, ref Action actBtnItalic, ref Action actBtnUnderlined, string textFont, float textSize)
        {
            Action actLblText = null;
            Action actTxtText = null;
            CreateTextActions(ref actLblText, ref actTxtText, ref actLblFont, ref actTxtFont, ref actLblSize, ref actTxtSize, ref actBtnBold, ref actBtnItalic, ref actBtnUnderlined, null, textFont, textSize, false);
            actLblText = null;
            actTxtText = null;
        }

        protected void CreateTextActions(ref Action actLblText, ref Action actTxtText, ref Action actLblFont, ref Action actTxtFont, ref Action actLblSize, ref Action actTxtSize, ref Action actBtnBold, ref Action actBtnItalic, ref Action actBtnUnderlined, string text, string textFont, float textSize)
        {
            CreateTextActions(ref actLblText, ref actTxtText, ref actLblFont, ref actTxtFont, ref actLblSize, ref actTxtSize, ref actBtnBold, ref actBtnItalic, ref actBtnUnderlined, text, textFont, textSize, true);
        }
        /// <summary>
        /// Shared builder for both public overloads. The text label and text box are added only
        /// when useText is true. The font, size and three style buttons are always added, and only
        /// the style buttons get Execute handlers.
        /// </summary>
        private void CreateTextActions(ref Action actLblText, ref Action actTxtText, ref Action actLblFont, ref Action actTxtFont, ref Action actLblSize, ref Action actTxtSize, ref Action actBtnBold, ref Action actBtnItalic, ref Action actBtnUnderlined, string text, string textFont, float textSize, bool useText)
        {
            if (useText)
            {
                actLblText = new Action();
                actLblText.Name = "lblText";
                actLblText.Text = " Text:";
                _actionListProvider.AddAction(actLblText);
                actTxtText = new Action();
                actTxtText.Name = "Text";
                actTxtText.Text = text;
                actTxtText.LRSable = false;
                _actionListProvider.AddAction(actTxtText);
            }
            actLblFont = new Action();
            actLblFont.Name = "lblFont";
            actLblFont.Text = " Font:";
            _actionListProvider.AddAction(actLblFont);
            actTxtFont = new Action();
            actTxtFont.Name = "Font";
            actTxtFont.Text = textFont;
            actTxtFont.LRSable = false;
            _actionListProvider.AddAction(actTxtFont);
            actLblSize = new Action();
            actLblSize.Name = "lblSize";
            actLblSize.Text = " Size:";
            _actionListProvider.AddAction(actLblSize);
            actTxtSize = new Action();
            actTxtSize.Name = "Size";
            actTxtSize.Text = textSize.ToString();
            actTxtSize.LRSable = false;
            _actionListProvider.AddAction(actTxtSize);
            actBtnBold = new Action();
            actBtnBold.Name = "styleBold";
            actBtnBold.Text = "B";
            actBtnBold.Execute += new EventHandler(ActBtnBold_Execute);
            _actionListProvider.AddAction(actBtnBold);
            actBtnItalic = new Action();
            actBtnItalic.Name = "styleItalic";
            actBtnItalic.Text = "I";
            actBtnItalic.Execute += new EventHandler(ActBtnItalic_Execute);
            _actionListProvider.AddAction(actBtnItalic);
            actBtnUnderlined = new Action();
            actBtnUnderlined.Name = "styleUnderlined";
            actBtnUnderlined.Text = "U";
            actBtnUnderlined.Execute += new EventHandler(ActBtnUnderlined_Execute);
            _actionListProvider.AddAction(actBtnUnderlined);
        }

        protected void CreateApplyButton(ref Action actBtnApply)
        {
            actBtnApply = new Action();
            actBtnApply.Name = "ApplyVals";
            actBtnApply.Text = "Apply";
            actBtnApply.Execute += new EventHandler(ActBtnApply_Execute);
            _actionListProvider.AddAction(actBtnApply);
        }

        /// <summary>
        /// Count text boxes start from the given ints. ConvertFromCount later accepts only values
        /// above zero.
        /// </summary>
        protected void CreateCountsAction(ref Action actLblCount1, ref Action actTxtCount1, ref Action actLblCount2, ref Action actTxtCount2, int count1, int count2)
        {
            actLblCount1 = new Action();
            actLblCount1.Name = "Count1";
            actLblCount1.Text = " Count1:";
            _actionListProvider.AddAction(actLblCount1);
            actTxtCount1 = new Action();
            actTxtCount1.Name = "Count1Val";
            actTxtCount1.Text = count1.ToString();
            actTxtCount1.LRSable = false;
            _actionListProvider.AddAction(actTxtCount1);
            actLblCount2 = new Action();
            actLblCount2.Name = "Count2";
            actLblCount2.Text = " Count2:";
            _actionListProvider.AddAction(actLblCount2);
            actTxtCount2 = new Action();
            actTxtCount2.Name = "Count2Val";
            actTxtCount2.Text = count2.ToString();
            actTxtCount2.LRSable = false;
            _actionListProvider.AddAction(actTxtCount2);
        }

        /// <summary>
        /// The font box shows the name of the font returned by GetFont, and size uses the float's
        /// ToString.
        /// </summary>
        protected void SetTextActions(Action actTxtText, Action actTxtFont, Action actTxtSize, string text, FlexFont font, float size)
        {
            actTxtText.Text = text;
            actTxtFont.Text = font.GetFont().Name;
            actTxtSize.Text = size.ToString();
        }

        protected void SetTextActions(Action actTxtFont, Action actTxtSize, FlexFont font, float size)
        {
            actTxtFont.Text = font.GetFont().Name;
            actTxtSize.Text = size.ToString();
        }

        /// <summary>
        /// Both radios share the group "aMode", so they act as one choice, and the one matching
        /// _EnterType starts checked.
        /// </summary>
        protected void AddPolarAngularSwitchActions(List<ActionControlBase> ActList, Action ActBtnPolar, Action ActBtnAngular)
        {
            ActList.Add(new ActionControlRadio(ActBtnPolar, "aMode", "Point", _EnterType == PointEnterTypes.Polar));
            ActList.Add(new ActionControlRadio(ActBtnAngular, "aMode", "Distance", _EnterType == PointEnterTypes.Angular));
        }

        /// <summary>
        /// Places X, Y and OK in the "aCoord" group, while the distance and angle variants use
        /// "aLen", so each mode's controls form their own group.
        /// </summary>
        protected void AddPolarActions(List<ActionControlBase> ActList, Action ActLblX, Action ActTxtX, Action ActLblY, Action ActTxtY, Action ActBtnOK)
        {
            ActList.Add(new ActionControlLabel(ActLblX, "aCoord", "x"));
            ActList.Add(new ActionControlTextBox(ActTxtX, "aCoord", "xVal"));
            ActList.Add(new ActionControlLabel(ActLblY, "aCoord", "Y"));
            ActList.Add(new ActionControlTextBox(ActTxtY, "aCoord", "yVal"));
            ActList.Add(new ActionControl_OK_Button(ActBtnOK, "aCoord", "OK"));
        }

        protected void AddAngularActions(List<ActionControlBase> ActList, Action ActLblDistance, Action ActTxtDistance, Action ActLblAngle, Action ActTxtAngle, Action ActBtnOK)
        {
            ActList.Add(new ActionControlLabel(ActLblDistance, "aLen", "L"));
            ActList.Add(new ActionControlTextBox(ActTxtDistance, "aLen", "lengthVal"));
            ActList.Add(new ActionControlLabel(ActLblAngle, "aLen", "Angle"));
            ActList.Add(new ActionControlTextBox(ActTxtAngle, "aLen", "angleVal"));
            ActList.Add(new ActionControl_OK_Button(ActBtnOK, "aLen", "OK"));
        }

        protected void AddDistanceAction(List<ActionControlBase> ActList, Action ActLblDistance, Action ActTxtDistance, Action ActBtnOK)
        {
            ActList.Add(new ActionControlLabel(ActLblDistance, "aLen", "D"));
            ActList.Add(new ActionControlTextBox(ActTxtDistance, "aLen", "dVal"));
            ActList.Add(new ActionControl_OK_Button(ActBtnOK, "aLen", "OK"));
        }

        protected void AddAngleAction(List<ActionControlBase> ActList, Action ActLblAngle, Action ActTxtAngle, Action ActBtnOK)
        {
            ActList.Add(new ActionControlLabel(ActLblAngle, "aLen", "Angle"));
            ActList.Add(new ActionControlTextBox(ActTxtAngle, "aLen", "angleVal"));
            ActList.Add(new ActionControl_OK_Button(ActBtnOK, "aLen", "OK"));
        }

        protected void AddTextActions(List<ActionControlBase> ActList, Action ActLblFont, Action ActTxtFont, Action ActLblSize, Action ActTxtSize, Action ActBtnBold, Action ActBtnItalic, Action ActBtnUnderlined, Action ActBtnApply)
        {
            AddTextActions(ActList, null, null, ActLblFont, ActTxtFont, ActLblSize, ActTxtSize, ActBtnBold, ActBtnItalic, ActBtnUnderlined, ActBtnApply, false);
        }

        protected void AddTextActions(List<ActionControlBase> ActList, Action ActLblText, Action ActTxtText, Action ActLblFont, Action ActTxtFont, Action ActLblSize, Action ActTxtSize, Action ActBtnBold, Action ActBtnItalic, Action ActBtnUnderlined, Action ActBtnApply)
        {
            AddTextActions(ActList, ActLblText, ActTxtText, ActLblFont, ActTxtFont, ActLblSize, ActTxtSize, ActBtnBold, ActBtnItalic, ActBtnUnderlined, ActBtnApply, true);
        }

        /// <summary>
        /// Fills the combo with every name from ComboBoxFontPicker.GetFontNames, selects the
        /// current font text, and keeps the combo in _actComboFont for ConvertFromText. With
        /// useText the Apply button joins the text group after the separator; without it Apply gets
        /// its own separator inside the font group.
        /// </summary>
        private void AddTextActions(List<ActionControlBase> ActList, Action ActLblText, Action ActTxtText, Action ActLblFont, Action ActTxtFont, Action ActLblSize, Action ActTxtSize, Action ActBtnBold, Action ActBtnItalic, Action ActBtnUnderlined, Action ActBtnApply, bool useText)
        {
            ActList.Add(new ActionControlLabel(ActLblFont, "aFont", "Font"));
            _actComboFont = new ActionControlCombo(ActTxtFont, "aFont", "FontVal", 128);
            foreach (string item in ComboBoxFontPicker.GetFontNames())
            {
                _actComboFont.Items.Add(item);
            }
            _actComboFont.SelectedItem = ActTxtFont.Text;
            ActList.Add(_actComboFont);
            ActList.Add(new ActionControlLabel(ActLblSize, "aFont", "Size"));
            ActList.Add(new ActionControlTextBox(ActTxtSize, "aFont", "SizeVal", 32));
            ActList.Add(new ActionControlCheck(ActBtnBold, "aFont", "Bold"));
            ActList.Add(new ActionControlCheck(ActBtnItalic, "aFont", "Italic"));
            ActList.Add(new ActionControlCheck(ActBtnUnderlined, "aFont", "Underlined"));
            ActList.Add(new ActionControlSeparator());
            if (useText)
            {
                ActList.Add(new ActionControlLabel(ActLblText, "aPropText", "Text"));
                ActList.Add(new ActionControlTextBox(ActTxtText, "aPropText", "TextVal", 128));
                ActList.Add(new ActionControl_OK_Button(ActBtnApply, "aPropText", "Apply"));
            }
            else
            {
                ActList.Add(new ActionControlSeparator("aFont"));
                ActList.Add(new ActionControl_OK_Button(ActBtnApply, "aFont", "Apply"));
            }
        }

        /// <summary>
        /// The Finish button goes in the base command group rather than in one of this class's
        /// value groups.
        /// </summary>
        protected void AddFinishAction(List<ActionControlBase> ActList, Action ActBtnFinish)
        {
            ActList.Add(new ActionControl_OK_Button(ActBtnFinish, ACTION_GROUP_COMMAND, "Finish"));
        }

        /// <summary>
        /// Adds a separator after Apply so later controls start apart from the settings group.
        /// </summary>
        protected void AddCountsAction(List<ActionControlBase> ActList, Action ActLblC1, Action ActTxtC1, Action ActLblC2, Action ActTxtC2, Action ActBtnApply)
        {
            ActList.Add(new ActionControlLabel(ActLblC1, "aSettings", "C1"));
            ActList.Add(new ActionControlTextBox(ActTxtC1, "aSettings", "c1Val"));
            ActList.Add(new ActionControlLabel(ActLblC2, "aSettings", "C2"));
            ActList.Add(new ActionControlTextBox(ActTxtC2, "aSettings", "c2Val"));
            ActList.Add(new ActionControl_OK_Button(ActBtnApply, "aSettings", "Apply"));
            ActList.Add(new ActionControlSeparator());
        }
        #endregion Action Declarations

        /// <summary>
        /// Does nothing when there is no operator or when either colour is FlexColor.Invalid.
        /// Otherwise the operator colour is replaced by CreateInvertedIfRequired against
        /// BackgroundColor.
        /// </summary>
        protected void UpdateOpColorFromBackground(Base2DDrawWithHelpers opDraw)
        {
            if (opDraw != null && BackgroundColor != FlexColor.Invalid && opDraw.Color != FlexColor.Invalid)
            {
                opDraw.Color = opDraw.Color.CreateInvertedIfRequired(BackgroundColor);
            }
        }

        #region Convertions Primitives
        /// <summary>
        /// Both fields must parse. Typing "10" and "20" gives _EnterPoint (10, 20, 0) in the length
        /// parser's units. On failure both outputs reset to 0, even if X had already parsed, and
        /// _EnterPoint keeps its earlier value.
        /// </summary>
        protected bool ConvertFromPolar(Action ActX, Action ActY, ref float XVal, ref float YVal)
        {
            bool converted = false;
            // The && short-circuits, so Y is not parsed when X fails, and at most one warning box
            // appears.
            if (TryConvertToDistance(ActX.Text, ref XVal) && TryConvertToDistance(ActY.Text, ref YVal))
            {
                _EnterPoint = new Point3(XVal, YVal, 0.0f);
                converted = true;
            }
            else
            {
                XVal = 0.0f;
                YVal = 0.0f;
            }
            return converted;
        }

        /// <summary>
        /// The new point comes from Math2D.GetRelativePoint on _StepPoint, so angular entry is
        /// relative to the point of the last finished stage. As with polar entry, a failure zeroes
        /// both outputs and keeps the earlier _EnterPoint.
        /// </summary>
        protected bool ConvertFromAngular(Action ActDistance, Action ActAngle, ref float DVal, ref float AVal)
        {
            bool converted = false;
            if (TryConvertToDistance(ActDistance.Text, ref DVal) && TryConvertToAngle(ActAngle.Text, ref AVal))
            {
                _EnterPoint = Math2D.GetRelativePoint(_StepPoint, DVal, AVal);
                converted = true;
            }
            else
            {
                DVal = 0.0f;
                AVal = 0.0f;
            }
            return converted;
        }

        /// <summary>
        /// Parses the distance alone without touching _EnterPoint; the caller decides what the
        /// value means.
        /// </summary>
        protected bool ConvertFromDistance(Action ActDistance, ref float DVal)
        {
            bool converted = false;
            if (TryConvertToDistance(ActDistance.Text, ref DVal))
            {
                converted = true;
            }
            else
            {
                DVal = 0.0f;
            }
            return converted;
        }

        protected bool ConvertFromAngle(Action ActAngle, ref float AVal)
        {
            bool converted = false;
            if (TryConvertToAngle(ActAngle.Text, ref AVal))
            {
                converted = true;
            }
            else
            {
                AVal = 0.0f;
            }
            return converted;
        }

        /// <summary>
        /// The combo selection is copied into the font action text first, or an empty string if
        /// nothing is selected. An empty font therefore fails without any message. On failure
        /// TextSize and TextFont keep their earlier values rather than being zeroed as in the other
        /// converters.
        /// </summary>
        protected bool ConvertFromText(Action ActFont, Action ActSize, ref float TextSize, ref FlexFont TextFont)
        {
            bool converted = false;
            ActFont.Text = _actComboFont.SelectedItem?.ToString() ?? "";
            if (ActFont.Text != "" && TryConvertToNumber(ActSize.Text, ref TextSize))
            {
                TextFont.FamilyName = ActFont.Text;
                TextFont.Size = TextSize;
                converted = true;
            }
            return converted;
        }

        /// <summary>
        /// Same as the font-only overload, but the text box must also be non-empty, and Text is
        /// assigned only on success.
        /// </summary>
        protected bool ConvertFromText(Action ActText, Action ActFont, Action ActSize, ref string Text, ref float TextSize, ref FlexFont TextFont)
        {
            bool converted = false;
            ActFont.Text = _actComboFont.SelectedItem?.ToString() ?? "";
            if (ActText.Text != "" && ActFont.Text != "" && TryConvertToNumber(ActSize.Text, ref TextSize))
            {
                Text = ActText.Text;
                TextFont.FamilyName = ActFont.Text;
                TextFont.Size = TextSize;
                converted = true;
            }
            return converted;
        }

        /// <summary>
        /// Both counts must parse and be above zero. Parsing goes through the int
        /// TryConvertToNumber, which truncates, so "3.7" gives 3. "0.5" truncates to 0 and is
        /// rejected with no warning, because it did parse. On failure both counts are reset to 0.
        /// </summary>
        protected bool ConvertFromCount(Action ActCount1, Action ActCount2, ref int Count1, ref int Count2)
        {
            bool converted = false;
            if (TryConvertToNumber(ActCount1.Text, ref Count1) && TryConvertToNumber(ActCount2.Text, ref Count2) && Count1 > 0 && Count2 > 0)
            {
                converted = true;
            }
            else
            {
                Count1 = 0;
                Count2 = 0;
            }
            return converted;
        }

        /// <summary>
        /// Empty text returns false silently. Non-empty text that fails to parse shows a
        /// CannotParse warning before returning false. The output is written, cast to float, only
        /// on success.
        /// </summary>
        private bool TryConvertToDistance(string text, ref float distance)
        {
            if (text != "")
            {
                if (_converttolength.Parse(text))
                {
                    distance = (float)_converttolength.ValueHolder.NumVal;
                    return true;
                }
                QUADATO.Harness.Core.Controls.FlexMessageBox.Warning(QUADATO.Harness.Core.Controls.FlexMessageBox.Buttons.OK, "CannotParse");
            }
            return false;
        }

        /// <summary>
        /// Rewrites the action text into the parser's ValueString form when it parses; otherwise
        /// the text is left as typed and no warning is shown.
        /// </summary>
        protected void TryConvertToDistance(Action actDist)
        {
            if (actDist != null && _converttolength.Parse(actDist.Text))
            {
                actDist.Text = _converttolength.ValueString();
            }
        }

        private bool TryConvertToAngle(string text, ref float angle)
        {
            if (text != "")
            {
                if (_converttoangle.Parse(text))
                {
                    angle = (float)_converttoangle.ValueHolder.NumVal;
                    return true;
                }
                QUADATO.Harness.Core.Controls.FlexMessageBox.Warning(QUADATO.Harness.Core.Controls.FlexMessageBox.Buttons.OK, "CannotParse");
            }
            return false;
        }

        /// <summary>
        /// Angle counterpart of the reformatting overload above, using the angle parser.
        /// </summary>
        protected void TryConvertToAngle(Action actAngle)
        {
            if (actAngle != null && _converttoangle.Parse(actAngle.Text))
            {
                actAngle.Text = _converttoangle.ValueString();
            }
        }

        /// <summary>
        /// Uses the plain-number parser, so its units differ from the length parser used for
        /// distances.
        /// </summary>
        private bool TryConvertToNumber(string text, ref float number)
        {
            if (text != "")
            {
                if (_converttodouble.Parse(text))
                {
                    number = (float)_converttodouble.ValueHolder.NumVal;
                    return true;
                }
                QUADATO.Harness.Core.Controls.FlexMessageBox.Warning(QUADATO.Harness.Core.Controls.FlexMessageBox.Buttons.OK, "CannotParse");
            }
            return false;
        }

        /// <summary>
        /// The cast to int truncates toward zero, so "-2.9" becomes -2; callers such as
        /// ConvertFromCount apply their own range checks.
        /// </summary>
        private bool TryConvertToNumber(string text, ref int number)
        {
            if (text != "")
            {
                if (_converttodouble.Parse(text))
                {
                    number = (int)_converttodouble.ValueHolder.NumVal;
                    return true;
                }
                QUADATO.Harness.Core.Controls.FlexMessageBox.Warning(QUADATO.Harness.Core.Controls.FlexMessageBox.Buttons.OK, "CannotParse");
            }
            return false;
        }
        #endregion End of Convert Primitives

        #region Overridables and events
        /// <summary>
        /// The three handlers are unhooked before detach and dispose, so no operator event reaches
        /// this command afterwards. Removing a freshly created delegate works because delegates
        /// compare equal by target and method. Setting _OpDraw to null makes repeat calls from
        /// Break, Finish and Dispose do nothing.
        /// </summary>
        protected virtual void CancelOperators()
        {
            if (_OpDraw != null)
            {
                _OpDraw.ObjectCreated -= new OpCreateObjectEventHandler(Cmd2DCommand_ObjectCreated);
                _OpDraw.StageFinished -= new OpStageFinishedEventHandler(Cmd2DCommand_StepFinished);
                _OpDraw.OperatorBreak -= new OpBreak(Cmd2DCommand_KillMe);
                _OpDraw.Detach();
                _OpDraw.Dispose();
                _OpDraw = null;
            }
        }


        /// <summary>
        /// The log guards each field against a null entity. Finish then cancels the operator, so
        /// one created object ends the command.
        /// </summary>
        protected virtual void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            _CreatedEntity = e.CreatedObject;
            Log.WriteVerbose("CmdObjCreated: {0}, Type: {1}, Name: {2}, ID: {3}", ToString(), (_CreatedEntity == null) ? "NULL" : _CreatedEntity.ToString(), (_CreatedEntity == null) ? "NULL" : _CreatedEntity.Name, (_CreatedEntity == null) ? "NULL" : _CreatedEntity.ID.ToString());
            Finish();
        }

        /// <summary>
        /// The cast to OpStagePointEventArgs throws InvalidCastException if the operator raises a
        /// different stage event type. Clearing ExposedMainActions between hide and show makes the
        /// bar rebuild for the new _Step and stage.
        /// </summary>
        protected virtual void Cmd2DCommand_StepFinished(object sender, OpStageEventArgs e)
        {
            Log.WriteVerbose("CmdStepFinished: {0}, Stage: {1}, Step: {2}", ToString(), e.StageID.ToString(), _Step.ToString());
            Stage = e.StageID;
            _StepPoint = ((OpStagePointEventArgs)e).StepPoint;
            _Step++;
            DoHideActions();
            ExposedMainActions = null;
            DoShowActions();
        }

        /// <summary>
        /// Routes the operator's break event into Break, which discards any half-built object and
        /// releases the operator.
        /// </summary>
        protected void Cmd2DCommand_KillMe(object sender, EventArgs e)
        {
            Log.WriteVerbose("CmdKillMe: " + ToString());
            Break();
        }
        #endregion Overridables and Events

        #region Enumeration
        protected enum PointEnterTypes
        {
            Polar = 0,
            Angular = 1
        }
        #endregion End of Enumerations

        #region Enterface Action Preparations
        /// <summary>
        /// Uses the same hide, clear and show sequence as a finished stage, so the action list is
        /// rebuilt with the controls for the chosen mode.
        /// </summary>
        private void ActPolar_Execute(object sender, EventArgs e)
        {
            _EnterType = PointEnterTypes.Polar;
            DoHideActions();
            ExposedMainActions = null;
            DoShowActions();
        }

        private void ActAngular_Execute(object sender, EventArgs e)
        {
            _EnterType = PointEnterTypes.Angular;
            DoHideActions();
            ExposedMainActions = null;
            DoShowActions();
        }
        #endregion End of Enterface Action Preparations
    }
}
