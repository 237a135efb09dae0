/*
 * Drives interactive placement of a 3D text annotation. Execute builds an Op3DConstructAnnotation
 * seeded with the settings font, hooks its creation and stage events, and then runs the base
 * command. SetUpActions registers the helper, text, size, style and font actions, and
 * CreateExposedActionList turns them into controls, reading the font back from the created
 * R3DAnnotation when one exists. Each control handler edits the live annotation's font or the
 * operator's text and re-renders, while the _bold, _italic and _underlined fields keep the style
 * toggles between rebuilds. Finish writes the final text, and a font rebuilt from those fields,
 * onto the object before the base command completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Primitives.Editors;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Properties;
using static QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DConstructAnnotation : Base3DConstructCommand
    {
        #region action methods control members
        protected Action actTextLbl;
        protected Action actText;
        protected Action actSizeLbl;
        protected Action actSize;
        protected Action actFontOK;
        protected Action actBold;
        protected Action actItalic;
        protected Action actUnderline;
        protected Action actFont;
        protected Action actFontCmb;

        /// <summary>
        /// Style toggles held by the command. Each handler flips one of them,
        /// CreateExposedActionList seeds the check boxes from them, and Finish builds the final
        /// font from them.
        /// </summary>
        protected bool _bold;
        protected bool _italic;
        protected bool _underlined;

        /// <summary>
        /// Font family names for the combo. They are loaded on the first control rebuild and then
        /// reused, and a created object's family that is not in the list gets appended to it.
        /// </summary>
        protected List<string> _fonts;
        #endregion

        /// <summary>
        /// Defaults the run environment to CmdRunEnv.Command, which gives both helper actions their
        /// mapped shortcuts in SetUpActions.
        /// </summary>
        public Cmd3DConstructAnnotation ( IGraphicsControl graphicsControl, IRenderable parent, HelperTypes helperType )
             : this ( graphicsControl, parent, helperType, CmdRunEnv.Command )
        {
        }

        /// <summary>
        /// Passes false as the fourth base argument, whereas the CS and Grid commands use the
        /// three-argument base constructor.
        /// </summary>
        public Cmd3DConstructAnnotation ( IGraphicsControl graphicsControl, IRenderable parent, HelperTypes helperType, CmdRunEnv env )
            : base ( graphicsControl, parent, helperType, false, env )
        {
        }

        public override void Execute ( )
        {
            // Unlike the CS and Grid commands, the operator here is built and wired before
            // base.Execute is called.
            _opConstruct = CreateOperator ( );
            // Orbiting on Shift is on only under CmdRunEnv.ActionMapping. Joystick tracking is
            // then off, and it is on in every other environment.
            _opConstruct.OrbitOnShift = IsInEnvironment ( CmdRunEnv.ActionMapping );
            _opConstruct.TrackJoystick = !_opConstruct.OrbitOnShift;
            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            _opConstruct.StageFinished += _opConstruct_StepFinished;
            base.Execute ( );
        }

        /// <summary>
        /// Reads the settings font once and copies its size text and style flags into the command
        /// state, so the size box and check boxes start in line with the font handed to the
        /// operator. actSize must already exist when this runs, because its Text is written here.
        /// </summary>
        public virtual Op3DConstructAnnotation CreateOperator ( )
        {
            FlexFont font = GetSettingsFont ( );
            actSize.Text = font.Size.ToString ( );
            _bold = font.Bold;
            _italic = font.Italic;
            _underlined = font.Underlined;
            return new Op3DConstructAnnotation ( _graphicsControl, _parentNode, HelperType, font, false );
        }

        public override object Clone()
        {
            return new Cmd3DConstructAnnotation(_graphicsControl, _parentNode, HelperType, RuntimeEnvironment);
        }

        protected override void SetUpActions()
        {
            #region SetUpActions_InputPoint
            actNothing = new Action() { Name = "Free", Text = "Free", ShowShortcut = true, Image = Resources._16_Free1.ToBitmap () };
            actNothing.Execute += actNothing_Execute;
            actNothing.GlobalShortCut = false;
            actKeyPoint = new Action() { Name = "KeyPoint", Text = "KeyPoint", ShowShortcut = true, Image = Resources._16_Keypoint.ToBitmap () };
            actKeyPoint.Execute += actKeyPoint_Execute;
            actKeyPoint.GlobalShortCut = false;

            // Only Command and ActionMappingInv assign mappings, and both assign the same pair. In
            // any other environment the two helper actions keep no mapped action.
            switch ( RuntimeEnvironment )
            {
                case CmdRunEnv.Command:
                    actNothing.MappedAction = MappableAction.SelectHelperFreepoint_Lib3D.ToString ( );
                    actKeyPoint.MappedAction = MappableAction.SelectHelperKeypoint_Lib3D.ToString ( );
                    break;

                case CmdRunEnv.ActionMappingInv:
                    actNothing.MappedAction = MappableAction.SelectHelperFreepoint_Lib3D.ToString ( );
                    actKeyPoint.MappedAction = MappableAction.SelectHelperKeypoint_Lib3D.ToString ( );
                    break;
            }

            this._actionListProvider.AddAction(actNothing);
            this._actionListProvider.AddAction(actKeyPoint);

            #endregion

            // These labels and inputs are only registered here. Their grouping and order on screen
            // come from CreateExposedActionList.
            actSizeLbl = new Action();
            actSizeLbl.Name = "lblSize";
            actSizeLbl.Text = " Size:";
            this._actionListProvider.AddAction(actSizeLbl);

            actSize = new Action();
            actSize.Name = "Size";
            actSize.LRSable = false;
            actSize.Execute += actSize_Execute;
            this._actionListProvider.AddAction(actSize);

            actTextLbl = new Action();
            actTextLbl.Name = "lblText";
            actTextLbl.Text = " Text:";
            this._actionListProvider.AddAction(actTextLbl);

            actText = new Action();
            actText.Name = "Text";
            actText.Text = Op3DConstructAnnotation.DefaultText;
            actText.Execute += actText_Execute;
            actText.LRSable = false;
            this._actionListProvider.AddAction(actText);

            actFontOK = new Action();
            actFontOK.Name = "EnterVals";
            actFontOK.Text = "OK";
            actFontOK.Execute += actFontOK_Execute;
            this._actionListProvider.AddAction(actFontOK);

            actBold = new Action();
            actBold.Name = "styleBold";
            actBold.Text = "B";
            actBold.Execute += actBold_Execute;
            this._actionListProvider.AddAction(actBold);

            actItalic = new Action();
            actItalic.Name = "styleItalic";
            actItalic.Text = "I";
            actItalic.Execute += actItalic_Execute;
            this._actionListProvider.AddAction(actItalic);

            actUnderline = new Action();
            actUnderline.Name = "styleUnderlined";
            actUnderline.Text = "U";
            actUnderline.Execute += actUnderline_Execute;
            this._actionListProvider.AddAction(actUnderline);

            actFont = new Action();
            actFont.Name = "styleFontLbl";
            actFont.Text = " Font:";
            this._actionListProvider.AddAction(actFont);

            actFontCmb = new Action();
            actFontCmb.Name = "styleFont";
            actFontCmb.LRSable = false;
            actFontCmb.Execute += actFontCmb_Execute;
            this._actionListProvider.AddAction(actFontCmb);

            // Base setup runs last, after all of this command's actions are registered.
            base.SetUpActions();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> acl = new List<ActionControlBase>();
            acl.AddRange(CreateRadio_Helpers(false, false, true, true, HelperType));

            ActionControlCombo fntCmb = new ActionControlCombo(actFontCmb, "aFont", "cmbFont", 128);
            // The system font list is fetched only on the first rebuild and cached in _fonts.
            if(_fonts == null)
                _fonts = ComboBoxFontPicker.GetFontNames();

            fntCmb.Items = _fonts.Cast<object>().ToList();

            // With a live annotation, the controls mirror its font, so a rebuild after a stage
            // change shows what is drawn rather than the settings defaults. The size is cast to
            // int, so a size of 12.75 shows as 12.
            if (_opConstruct != null && _opConstruct.CreatedObject != null)
            {
                string fn = (_opConstruct.CreatedObject as R3DAnnotation).Font.FamilyName;
                // A family that is not among the listed names is appended to the cached list, so
                // that later rebuilds can offer it.
                if (!_fonts.Contains(fn))
                {
                    _fonts.Add(fn);
                }
                fntCmb.SelectedItem = fn;
                _bold = (_opConstruct.CreatedObject as R3DAnnotation).Font.Bold;
                _italic = (_opConstruct.CreatedObject as R3DAnnotation).Font.Italic;
                _underlined = (_opConstruct.CreatedObject as R3DAnnotation).Font.Underlined;
                actSize.Text = ((int)(_opConstruct.CreatedObject as R3DAnnotation).Font.Size).ToString();
            }
            else
            {
                // Without an annotation, the combo shows the settings' default family, and the
                // style fields keep their current values.
                fntCmb.SelectedItem = LibrarySettings.Instance.DefaultLabelFont.FamilyName;
            }

            acl.Add(new ActionControlLabel(actFont, "aFont", "lblFont"));
            acl.Add(fntCmb);

            acl.Add(new ActionControlLabel(actSizeLbl, "aFont", "lblSize"));
            acl.Add(ActHelper.CreateTBox(actSize, "aFont", "Size", QUADATO.Harness.Primitives.ActionControls.TextBoxEvents.All, 32));

            acl.Add(new ActionControlCheck(actBold, "aFont", "Bold", _bold));
            acl.Add(new ActionControlCheck(actItalic, "aFont", "Italic", _italic));
            acl.Add(new ActionControlCheck(actUnderline, "aFont", "Underlined", _underlined));

            acl.Add(new ActionControlLabel(actTextLbl, "aPropText", "lblText"));
            acl.Add(ActHelper.CreateTBox(actText, "aPropText", "Text", QUADATO.Harness.Primitives.ActionControls.TextBoxEvents.Enter | QUADATO.Harness.Primitives.ActionControls.TextBoxEvents.TextChanged, 128));

            // The OK button appears only once the created annotation is attached. The stage
            // event's ReloadActions is what rebuilds the list and makes it show.
            if ((_opConstruct != null && _opConstruct.CreatedObject != null) && _opConstruct.CreatedObject.Attached)
            {
                acl.Add(new ActionControl_OK_Button(actFontOK, "aPropText", "OK"));
            }

            return acl;
        }

        public override void Finish()
        {
            int size = (int)GetSettingsFont().Size;
            // If the size box does not hold an integer, Finish returns without calling
            // base.Finish, so the command stays open.
            if (!ConvertProp.ParseInt(actSize.Text, out size))
                return;

            // Applies the final text to the operator. The font is then rebuilt from the object's
            // family plus the box size and the three style fields, so styles toggled before the
            // object existed still take effect.
            if ( _opConstruct != null && _opConstruct.CreatedObject != null)
            {
                (_opConstruct as Op3DConstructAnnotation).Text = actText.Text;
                FlexFont font = (_opConstruct.CreatedObject as R3DAnnotation).Font;
                SetFontToObject(new FlexFont(font.FamilyName, size, _bold, _italic, _underlined));
                // Records the created entity and moves the command's parent to the entity's actual
                // parent before the base finish.
                _CreatedEntity = _opConstruct.CreatedObject;
                _parentNode = _CreatedEntity.Parent;
            }
            base.Finish();
        }

        protected override string LrsKeyBase => "csdLabel";

        #region action methods control members
        /// <summary>
        /// Overridable source of the starting font; both CreateOperator and Finish read it.
        /// </summary>
        protected virtual FlexFont GetSettingsFont ( )
        {
            return LibrarySettings.Instance.DefaultLabelFont;
        }

        /// <summary>
        /// Overridable hook through which every font change reaches the annotation. Every caller
        /// here first checks that CreatedObject is not null.
        /// </summary>
        protected virtual void SetFontToObject ( FlexFont font )
        {
            (_opConstruct.CreatedObject as R3DAnnotation).Font = font;
        }

        #region action methods control mehotds
        /// <summary>
        /// Stores the new stage and rebuilds the exposed controls. The rebuild refreshes the font
        /// values from the created object and can add the OK button.
        /// </summary>
        private void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            Stage = e.StageID;
            ReloadActions();
        }

        /// <summary>
        /// A size text that is not an integer leaves the font unchanged and skips the render. A
        /// valid text, such as 18, gives the live font size 18 through ChangeSize.
        /// </summary>
        private void actSize_Execute(object sender, EventArgs e)
        {
            int size = (int)LibrarySettings.Instance.DefaultLabelFont.Size;
            if (!ConvertProp.ParseInt(actSize.Text, out size))
                return;

            if (_opConstruct != null && _opConstruct.CreatedObject != null)
            {
                FlexFont newFontSettings = (_opConstruct.CreatedObject as R3DAnnotation).Font.ChangeSize(size);
                SetFontToObject(newFontSettings);
            }
            _graphicsControl.Render();
        }

        /// <summary>
        /// Pushes each edit straight to the operator so the preview follows the typing; the text
        /// box raises this on both Enter and TextChanged.
        /// </summary>
        private void actText_Execute(object sender, EventArgs e)
        {
            if (_opConstruct != null)
            {
                (_opConstruct as Op3DConstructAnnotation).Text = actText.Text;
            }
            _graphicsControl.Render();
        }

        /// <summary>
        /// Hands the parsed size and the current text to the operator's own Finish. A size that is
        /// not an integer makes this do nothing.
        /// </summary>
        private void actFontOK_Execute(object sender, EventArgs e)
        {
            int size = (int)LibrarySettings.Instance.DefaultLabelFont.Size;
            if (!ConvertProp.ParseInt(actSize.Text, out size))
                return;

            if (_opConstruct != null)
            {
                (_opConstruct as Op3DConstructAnnotation).Finish(size, actText.Text);
            }
            _graphicsControl.Render();
        }

        /// <summary>
        /// The flag flips even when there is no annotation yet, so the choice is kept for the check
        /// box and for Finish.
        /// </summary>
        private void actBold_Execute(object sender, EventArgs e)
        {
            _bold = !_bold;
            if (_opConstruct != null && _opConstruct.CreatedObject != null)
            {
                FlexFont newFontSettings = (_opConstruct.CreatedObject as R3DAnnotation).Font.ChangeBold(_bold);
                SetFontToObject(newFontSettings);
            }
            _graphicsControl.Render();
        }

        /// <summary>
        /// Same toggle pattern as bold, applied to italic.
        /// </summary>
        private void actItalic_Execute(object sender, EventArgs e)
        {
            _italic = !_italic;
            if (_opConstruct != null && _opConstruct.CreatedObject != null)
            {
                FlexFont newFontSettings = (_opConstruct.CreatedObject as R3DAnnotation).Font.ChangeItalic(_italic);
                SetFontToObject(newFontSettings);
            }
            _graphicsControl.Render();
        }

        /// <summary>
        /// Same toggle pattern as bold, applied to underline.
        /// </summary>
        private void actUnderline_Execute(object sender, EventArgs e)
        {
            _underlined = !_underlined;
            if (_opConstruct != null && _opConstruct.CreatedObject != null)
            {
                FlexFont newFontSettings = (_opConstruct.CreatedObject as R3DAnnotation).Font.ChangeUnderlined(_underlined);
                SetFontToObject(newFontSettings);
            }
            _graphicsControl.Render();
        }

        /// <summary>
        /// The combo passes the chosen family name as sender, which is cast to string. The name is
        /// applied only when an annotation exists.
        /// </summary>
        private void actFontCmb_Execute(object sender, EventArgs e)
        {
            if (_opConstruct != null && _opConstruct.CreatedObject != null)
            {
                SetFontToObject((_opConstruct.CreatedObject as R3DAnnotation).Font.ChangeFamilyName((string)sender));
            }
            _graphicsControl.Render();
        }
        #endregion
        #endregion
    }
}
