/*
 * Exposes a PIAppearanceSelector to accessibility clients as a combo box whose value is the name
 * of the selected appearance.
 */
using System.Windows.Forms;
using static System.Windows.Forms.Control;
using QUADATO.Harness.MathLib.Styling;
using System.Windows.Forms.VisualStyles;


namespace QUADATO.Harness.AppCore.PropGrid.AccessibleObjects
    {
    public class PIAppearanceSelectorAccessibleObject : ControlAccessibleObject
        {

        private PIAppearanceSelector _appearanceSelector;

        public PIAppearanceSelectorAccessibleObject(PIAppearanceSelector appearanceSelector) : base(appearanceSelector)
            {
            this._appearanceSelector = appearanceSelector;
            }

        public override AccessibleRole Role => AccessibleRole.ComboBox;


        public override string Value
            {
            get
                {
                // Read fresh on each query, so the reported value follows the selection with no
                // extra notification from this object.
                return _appearanceSelector.SelectedAppearance.Name.ToString();
                }
            }
        }


    }
