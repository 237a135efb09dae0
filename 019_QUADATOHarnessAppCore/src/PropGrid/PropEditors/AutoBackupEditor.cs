/*
 * Edits an AutoBackupSettings value in the property bar using three radio-style check boxes (None,
 * Simple, Advanced) and a minutes field for the period. SetValue loads a settings object into the
 * controls while events are muted. User changes raise ValueChanged, and PrepareValueForSetToObj
 * writes the controls back into a settings object. SetControls enables the period field only while
 * Advanced is checked.
 */
using System;
using System.ComponentModel;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using static QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public partial class AutoBackupEditor: System.Windows.Forms.UserControl, IPropertyBarControl 
    {
        public AutoBackupEditor()
        {
            InitializeComponent();
            // Runs after the designer has already checked None, so the period field starts out
            // disabled.
            SetControls();
        }

        #region IPropertyBarControl Members

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            // Any other input, including several selected objects, disables the editor instead of
            // showing a mixed value.
            if (vals.Length == 1 && vals[0] is AutoBackupSettings)
            {
                Enabled = true;
                // Muted so that checking a radio button or setting the period here does not send
                // ValueChanged back out; it is cleared only after SetControls has run.
                _killEvents = true;
                AutoBackupSettings obj = (AutoBackupSettings)vals[0];
                switch (obj.Type)
                {
                    case AutoBackupType.None: rdbNone.Checked = true; break;
                    case AutoBackupType.Simple: rdbSimple.Checked = true; break;
                    case AutoBackupType.Advanced: rdbAdvanced.Checked = true; break;
                }

                peAutoBckPeriod.SetValue(new object[] { obj.Period }, new object[] { senders[0] });
                SetControls();
                _killEvents = false;
            }
            else Enabled = false;
        }


        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }
            set
            {
                // Setting ReadOnly to false never re-enables the control; only a successful
                // SetValue does.
                Enabled = Enabled && !value;
            }
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            if (valueinObj == null ||
                !(valueinObj is AutoBackupSettings)) return null;
            // Changes the passed object in place and returns it. The period becomes whatever the
            // period editor returns, cast with as to ValueHolder, so a result of any other type
            // becomes null.
            AutoBackupSettings res = (AutoBackupSettings)valueinObj;
            if (rdbNone.Checked){
                res.Type = AutoBackupType.None;
            }
            if (rdbSimple.Checked)
            {
                res.Type = AutoBackupType.Simple;
            }
            if (rdbAdvanced.Checked)
            {
                res.Type = AutoBackupType.Advanced;
            }
            res.Period = peAutoBckPeriod.PrepareValueForSetToObj(new object[] { res.Period }) as QUADATO.Harness.Core.Props.ValueHolder; 
            return res;
        }
        #endregion

        private bool _killEvents;

        /// <summary>
        /// Each radio handler acts only when its own button becomes checked, so the button that
        /// turns off during the same switch raises no second event.
        /// </summary>
        private void rdbNone_CheckedChanged(object sender, EventArgs e)
        {
            if (!_killEvents && rdbNone.Checked)
            {
                SetControls();
                OnValueChanged();
            }
        }

        private void rdbSimple_CheckedChanged(object sender, EventArgs e)
        {
            if (!_killEvents && rdbSimple.Checked)
            {
                SetControls();
                OnValueChanged();
            }
        }

        private void rdbAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            if (!_killEvents && rdbAdvanced.Checked)
            {
                SetControls();
                OnValueChanged();
            }
        }

        private void peAutoBckPeriod_ValueChanged(object sender, EventArgs e)
        {
            if (!_killEvents)
            {
                OnValueChanged();
            }
        }

        private void SetControls()
        {
            peAutoBckPeriod.Enabled = rdbAdvanced.Checked;
        }

        private void OnValueChanged()
        {
            if (!_killEvents && ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }
    }
}
