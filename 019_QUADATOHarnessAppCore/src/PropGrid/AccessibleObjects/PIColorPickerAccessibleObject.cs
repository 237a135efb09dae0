/*
 * Describes a PIColorPicker to accessibility clients as a combo box. Its name comes from
 * AccessibleName, or from the control Name when that is empty. Its value is the text of the picked
 * Color, and its description prefers a code found by FlexColor, falling back to an RGBA string.
 */
using System.Windows.Forms;
using System.Drawing;
using static System.Windows.Forms.Control;
using QUADATO.Harness.MathLib.Styling;
using System.Windows.Forms.VisualStyles;


namespace QUADATO.Harness.AppCore.PropGrid.AccessibleObjects
    {
    public class PIColorPickerAccessibleObject : ControlAccessibleObject
        {
        private PIColorPicker _piColorPicker;

        public PIColorPickerAccessibleObject(PIColorPicker ownerControl) : base(ownerControl)
            {
            this._piColorPicker = ownerControl;
            }


        public override AccessibleRole Role => AccessibleRole.ComboBox;

        
        public override string Name
            {
            get
                {
                if (!string.IsNullOrEmpty(_piColorPicker.AccessibleName))
                    {
                    return _piColorPicker.AccessibleName;
                    }
                return _piColorPicker.Name;
                }
            }
        

        public override string Value
            {
            get
                {
                // Color.ToString gives, for example, "Color [Red]" for a named color or "Color
                // [A=255, R=10, G=20, B=30]" for one built from components.
                return $"{_piColorPicker.Color.ToString()}";
                }
            }


        public override string Description
            {
            get
                {
                var temp = "";
                // The code is used only when TryGetColorCode reports success; otherwise the
                // description is built from the color's own text.
                if (FlexColor.TryGetColorCode(_piColorPicker.Color, out temp))
                    {
                    return temp;
                    }
                else
                    {
                    return $"RGBA = {_piColorPicker.Color.ToString()}";
                    }
                }
            }
        }
    }
