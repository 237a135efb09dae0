/*
 * Describes a PICheckBox to accessibility clients as a check button. It takes its name from
 * AccessibleName, or from the control's Name when that is empty, and reports the checked state as
 * text for both Value and Description.
 */
using System.Windows.Forms;
using static System.Windows.Forms.Control;

namespace QUADATO.Harness.AppCore.PropGrid.AccessibleObjects
    {
    public class PICheckBoxAccessibleObject : ControlAccessibleObject
        {
        private PICheckBox _piCheckBox;


        public PICheckBoxAccessibleObject(PICheckBox checkBoxStd) : base(checkBoxStd)
            {
            _piCheckBox = checkBoxStd;
            }

        public override AccessibleRole Role => AccessibleRole.CheckButton;



        public override string Name
            {
            get
                {
                // An empty AccessibleName counts as unset, so the control's Name is announced
                // instead.
                if (!string.IsNullOrEmpty(_piCheckBox.AccessibleName))
                    {
                    return _piCheckBox.AccessibleName;
                    }
                return _piCheckBox.Name;
                }
            }


        public override string Value
            {
            get
                {
                // bool.ToString gives "True" or "False", so Value and Description each read as one
                // of these two words.
                return _piCheckBox.Checked.ToString();
                }
            }


        public override string Description
            {
            get
                {
                return _piCheckBox.Checked.ToString();
                }
            }
        }
    }
