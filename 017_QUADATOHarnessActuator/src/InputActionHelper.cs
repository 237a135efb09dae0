/*
 * Keeps two registries keyed by Action: one holds the text-box control created for it, the other
 * the radio control. Dialog code creates each control once and later reaches it through its
 * Action. The ParseUpdate methods read an Action's Text and parse it through ConvertProp as a
 * length, an angle or an integer. They then write a reformatted string back through UpdateText,
 * which sets both Action.Text and the registered text box. An Action without a text box from
 * CreateTBox still gets a parsed return value, but its text is left as it was. Dispose only
 * empties the two registries.
 */
using QUADATO.Harness.Common.Actions;
using Action = QUADATO.Harness.Common.Actions.Action;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Primitives.ActionControls;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using QUADATO.Harness.Common;
using System.Linq;
using System;

namespace QUADATO.Harness.Actuator
{
    /// <summary>
    /// Handle parsing and updating input action textbox values and data communication
    /// </summary>
    public class InputActionHelper
    {
        /// <summary>
        /// One text box per Action. Every text-box method below finds its control here and ignores
        /// Actions that are not present.
        /// </summary>
        Dictionary<Action, ActionControlTextBox> _actTBoxDict;
        /// <summary>
        /// One radio control per Action, filled by CreateRadio and read by TryGetActionRadio and
        /// NotifyChecked.
        /// </summary>
        Dictionary<Action, ActionControlRadio> _actRadioButtons;
        #region .ctors
        /// <summary>
        /// Dialog constructor
        /// </summary>
        public InputActionHelper()
        {
            _actTBoxDict = new Dictionary<Action, ActionControlTextBox>();
            _actRadioButtons = new Dictionary<Action, ActionControlRadio>();
        }
        #endregion
        /// <summary>
        /// dispose lists
        /// </summary>
        public void Dispose()
        {
            // Only the helper's references are dropped; no control in either registry is disposed
            // here.
            _actTBoxDict.Clear();
            _actRadioButtons.Clear();
        }
        #region Textbox methods
        public void UpdateText(Action act, string text)
        {
            // Returning before the assignment means Action.Text is not changed for unregistered
            // Actions either, so the Action text and its text box stay in step.
            if (!_actTBoxDict.ContainsKey(act))
            {
                return;
            }
            act.Text = text;
            _actTBoxDict[act].UpdateText(text);
        }
        public void UpdateText(Action act, float val, UNIT_CLASS uc, int? unit = null)
        {
            // Formats the float for the given unit class and optional unit, then takes the same
            // registered-only path as the string overload.
            UpdateText(act, ConvertProp.ValueToString(val, uc, unit, int.MaxValue));
        }
        /// <summary>
        /// Set focus on control
        /// </summary>
        public void FocusTbox(Action act )
        {
            if (_actTBoxDict.ContainsKey(act))
            {
                // Unregistered Actions are silently ignored.
                _actTBoxDict[act].SetFocus();
            }
        }
        public void ShowTboxBallon(Action act, string text )
        {
            if( _actTBoxDict.ContainsKey(act) )
            {
                _actTBoxDict[act].ShowBallon(text);
            }
        }
        /// <summary>
        /// Creates new textbox action in actuator framework to handle data communication.
        /// In provided list for dialog/form is stored pointer to this action.
        /// </summary>
        public ActionControlTextBox CreateTBox(Action act, string category, string id, TextBoxEvents events = TextBoxEvents.All, int width = 64)
        {
            // A repeated call with the same Action returns the first control. The category, id,
            // width and events passed on later calls are ignored.
            if (!_actTBoxDict.ContainsKey(act))
            {
                _actTBoxDict.Add(act, new ActionControlTextBox(act, category, id, width, events));
            }
            return _actTBoxDict[act];
        }

        /// <summary>
        /// Parse and update [0,0,0] solid rotation triplet
        /// </summary>
        public Point3 ParseUpdate3Rots(Action actRX, Action actRY, Action actRZ, bool update = true)
        {
            return ParseUpdateTriplet(UNIT_CLASS.ANGLE, actRX, actRY, actRZ, update);
        }

        public Point3 ParseUpdatePoint(Action actX, Action actY, Action actZ, bool update = true)
        {
            return ParseUpdateTriplet(UNIT_CLASS.LENGTH, actX, actY, actZ, update);
        }

        /// <summary>
        /// Parse and update triplet of values based on X,Y,Z actions
        /// </summary>
        private Point3 ParseUpdateTriplet(UNIT_CLASS defaultUC, Action actX, Action actY, Action actZ, bool update = true)
        {
            // An axis whose Action is null stays 0. For example, ParseUpdatePoint(ax, ay, null)
            // returns a point with Z = 0 and never touches a third text box.
            float x = 0, y = 0, z = 0;
            // Shared by all three axes and overwritten by each parse, so every write-back uses the
            // unit just found for that axis.
            int unit;
            if (actX != null)
            {
                // Only ANGLE selects the angle parser. Any other unit class is parsed as a length.
                if (defaultUC == UNIT_CLASS.ANGLE)
                {
                    ConvertProp.ParseAngle(actX.Text, out x, out unit);
                }
                else
                {
                    ConvertProp.ParseLength(actX.Text, out x, out unit);
                }
                if (update)
                {
                    // Reformats with the unit found while parsing the same text. When update is
                    // false the text boxes keep whatever the user typed.
                    UpdateText(actX, ConvertProp.ValueToString(x, defaultUC, unit));
                }
            }
            if (actY != null)
            {
                if (defaultUC == UNIT_CLASS.ANGLE)
                {
                    ConvertProp.ParseAngle(actY.Text, out y, out unit);
                }
                else
                {
                    ConvertProp.ParseLength(actY.Text, out y, out unit);
                }
                if (update)
                {
                    UpdateText(actY, ConvertProp.ValueToString(y, defaultUC, unit));
                }
            }
            if (actZ != null)
            {
                if (defaultUC == UNIT_CLASS.ANGLE)
                {
                    ConvertProp.ParseAngle(actZ.Text, out z, out unit);
                }
                else
                {
                    ConvertProp.ParseLength(actZ.Text, out z, out unit);
                }
                if (update)
                {
                    UpdateText(actZ, ConvertProp.ValueToString(z, defaultUC, unit));
                }
            }
            // The components are the parsed values as ConvertProp returns them, in the same order
            // as the X, Y and Z Actions.
            return new Point3(x, y, z);
        }

        /// <summary>
        /// Parse and update action by length/float value
        /// </summary>
        public float ParseUpdateLength(Action act, bool abs = false)
        {
            float result = 0f;
            int valueUnit;
            // The return value of ParseLength is not inspected; the out value is used as is.
            ConvertProp.ParseLength(act.Text, out result, out valueUnit);
            //possitive value from negative
            if (abs && result < 0f)
            {
                // Example: text that parses to -5 with abs set becomes 5, and the text box is
                // rewritten with the positive value.
                result = -result;
            }
            //update value
            UpdateText(act, ConvertProp.ValueToString(result, UNIT_CLASS.LENGTH, valueUnit));
            // The returned value is the same one just written back to the Action.
            return result;
        }

        /// <summary>
        /// Chooses how ParseUpdateAngle wraps the parsed angle before writing it back; None leaves
        /// it as parsed.
        /// </summary>
        public enum AngleRounding
        {
            None,
            PlusMinusPi,
            ZeroTwoPi
        }
        /// <summary>
        /// Parse and update action value by angle/radians
        /// </summary>
        public float ParseUpdateAngle(Action act, AngleRounding round = AngleRounding.None)
        {
            float result = 0f;
            int valueUnit;
            ConvertProp.ParseAngle(act.Text, out result, out valueUnit);
            // None has no case, so the parsed value passes through unchanged. The other two values
            // delegate the wrapping to AngleUtils.
            switch (round)
            {
                case AngleRounding.PlusMinusPi:
                    result = AngleUtils.AngleWrapToPi(result);
                    break;
                case AngleRounding.ZeroTwoPi:
                    result = AngleUtils.AngleWrapTo2Pi(result);
                    break;
            }
            // The written text shows the wrapped value, formatted with the unit found while
            // parsing.
            UpdateText(act, ConvertProp.ValueToString(result, UNIT_CLASS.ANGLE, valueUnit));
            return result;
        }
        /// <summary>
        /// Parse and update action value by integer
        /// </summary>
        public int ParseUpdateInt(Action act)
        {
            int result = 0;
            ConvertProp.ParseInt(act.Text, out result);
            // Formatted with the invariant culture, so the written text does not depend on the
            // user's locale.
            UpdateText(act, result.ToString(CultureInfo.InvariantCulture));
            return result;
        }
        #endregion Textbox methods
        #region radio methods

        /// <summary>
        /// Create new radio in actuator framework to handle data communication
        /// </summary>
        public ActionControlRadio CreateRadio(Action act, string category, string id, bool check)
        {
            if (!_actRadioButtons.ContainsKey(act))
            {
                _actRadioButtons.Add(act, new ActionControlRadio(act, category, id, check));
            }
            // Unlike CreateTBox, an existing radio does not keep its old state: Checked is reset
            // to check on every call.
            _actRadioButtons[act].Checked = check;
            return _actRadioButtons[act];
        }
        /// <summary>
        /// Return Radio Action Control, if exits from list, otherwise null
        /// </summary>
        public ActionControlRadio TryGetActionRadio(Action act)
        {
            if (_actRadioButtons.ContainsKey(act))
            {
                return _actRadioButtons[act];
            }
            // Callers must handle null for Actions that never went through CreateRadio.
            return null;
        }
        /// <summary>
        /// Notify radio button (communication)
        /// </summary>
        public void NotifyChecked(Action act)
        {
            if (_actRadioButtons.ContainsKey(act))
            {
                // Checked is set before the notification so that listeners see the new state.
                // Unregistered Actions are ignored.
                _actRadioButtons[act].Checked = true;
                _actRadioButtons[act].NotifyCheckedChanged();
            }
        }
        #endregion
    }
}
