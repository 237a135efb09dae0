/*
 * A property-bar editor for a name template setting. SetValue loads a NameTemplate into the check
 * box and three text boxes, and each user edit raises ValueChanged. PrepareValueForSetToObj turns
 * the controls back into a NameTemplate. When the template or initial-value box loses focus, the
 * two are checked against each other, and a mismatched initial value is replaced by the template
 * with every '?' turned into '0'. The check box enables or disables the other inputs.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.AppCore.Settings
{    
    public partial class ctrlNameTemplate : UserControl, Core.Interfaces.IPropertyBarControl
    {
        /// <summary>
        /// Last loaded or built template; PrepareValueForSetToObj returns this same instance while
        /// the three edited fields still match it.
        /// </summary>
        Core.Settings.DesignerSettings.NameTemplate _nameTemplate;

        #region CustomEvents

        public event EventHandler ValueChanged;

        #endregion

        #region IPropertyBarControl Members

        public object PrepareValueForSetToObj(object valueinObj)
        {
            // set variables from control
            if (_nameTemplate == null ||
                _nameTemplate.UseTemplate != chUse.Checked ||
                _nameTemplate.Template != txtTemplate.Text ||
                _nameTemplate.InitValue != txtInitValue.Text)
            {
                // Built only when there is no instance yet or the check box, template or initial
                // value differs from it.
                _nameTemplate = new Core.Settings.DesignerSettings.NameTemplate(txtTemplate.Text, txtInitValue.Text, chUse.Checked);
            }

            return _nameTemplate;
        }

        public void SetValue(object[] vals, object[] senders)
        {
            // An empty array leaves everything unchanged; a first element that is not a
            // NameTemplate clears the field but leaves the controls as they were.
            if (vals.GetLength(0) > 0)
            {
                _nameTemplate = vals[0] as Core.Settings.DesignerSettings.NameTemplate;
                if (_nameTemplate != null)
                {
                    txtTemplate.Text = _nameTemplate.Template;
                    txtInitValue.Text = _nameTemplate.InitValue;
                    chUse.Checked = _nameTemplate.UseTemplate;
                    txtValue.Text = _nameTemplate.LastValue;

                    // Called directly so the enabled state is right even when the check box
                    // already had this state.
                    SetVisibility(chUse.Checked);
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Always editable; the setter ignores its value.
                return false;
            }
            set
            {}
        }
        #endregion

        public ctrlNameTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filling an empty initial value first means Test_Template checks, for example, template
        /// "AB??" against "AB00".
        /// </summary>
        private void txtTemplate_Leave(object sender, EventArgs e)
        {
            // set initial value automatically if empty
            if (txtInitValue.Text.Length == 0) txtInitValue.Text = txtTemplate.Text.Replace('?', '0');

            // if templates don't match then use default initial value
            if (!Core.Utils.Generator.Test_Template(txtTemplate.Text, txtInitValue.Text))
            {
                 txtInitValue.Text = txtTemplate.Text.Replace('?', '0');
            }

            OnValueChanged();
        }

        private void chUse_CheckedChanged(object sender, EventArgs e)
        {
            SetVisibility(chUse.Checked);
            OnValueChanged();
        }

        private void txtInitValue_Leave(object sender, EventArgs e)
        {
            // if templates don't match then use default initial value
            if (!Core.Utils.Generator.Test_Template(txtTemplate.Text, txtInitValue.Text))
            {
                txtInitValue.Text = txtTemplate.Text.Replace('?', '0');
            }
            OnValueChanged();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            if (!Core.Utils.Generator.Test_Template(txtTemplate.Text, txtInitValue.Text))
            {
                 // On a mismatch, both the initial and shown values fall back to the template with
                 // '0' in place of each '?'.
                 txtValue.Text = txtInitValue.Text = txtTemplate.Text.Replace('?', '0');
            }
            else
            {
                txtValue.Text = txtInitValue.Text;
            }
            if (_nameTemplate != null)
            {
                _nameTemplate.Reset();
            }
            OnValueChanged();
        }

        void SetVisibility(bool value)
        {
            // Toggles Enabled, not Visible; chUse stays enabled so it can switch these back on.
            txtInitValue.Enabled = value;
            txtTemplate.Enabled = value;
            btnReset.Enabled = value;
            txtValue.Enabled = value;
        }

        void OnValueChanged()
        {
            // No event is raised when nothing is subscribed.
            ValueChanged?.Invoke(this, new EventArgs());
        }
    }
}
