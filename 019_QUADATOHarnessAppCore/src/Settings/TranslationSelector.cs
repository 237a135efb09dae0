/*
 * Property-bar editor for a TransDictinarySetting: a checkbox toggles custom translation and a
 * combo picks a language from the translation dictionary file. SetValue loads the checkbox and
 * fills the combo from the dictionary path in StudioSettings.Instance, with the loading flag
 * suppressing ValueChanged meanwhile. User changes raise ValueChanged, and PrepareValueForSetToObj
 * builds a new setting from the current controls. A Settings_Changed event carrying StudioSettings
 * reloads the combo from the new path.
 */
using System;
using System.Windows.Forms;

using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Common;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.AppCore.Settings
{
    public partial class TranslationSelector : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// True while SetValue updates the controls, so their change handlers stay silent.
        /// </summary>
        private bool loading;
        /// <summary>
        /// Setting last passed to SetValue; SettingsRefresh reuses its language code, so SetValue
        /// must have run before a refresh arrives.
        /// </summary>
        private TransDictinarySetting editedTransDictSett;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.chTransActivated.Text = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Controls", "activateCustomTranslation", "activateCustomTranslation"];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);


            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Settings_Changed, new EPEventHandler(SettingsRefresh));
        }

        public TranslationSelector()
        {
            InitializeComponent();

            Singleton<EventProvider>.Instance.Register(NamedEvents.Settings_Changed, new EPEventHandler(SettingsRefresh));
        }

        private void SettingsRefresh(object sender, EPEventArg e)
        {
            // Only index 0 of the event data is checked. Unlike SetValue, this does not set
            // loading, so a selection change made by the reload raises ValueChanged.
            if (e.Data[0] is StudioSettings)
            {
                LoadComboContent(editedTransDictSett.LanguageShortCut, (e.Data[0] as StudioSettings).TranslationDictionaryPath);
            }
        }

        #region IPropertyBarControl Members

        public object PrepareValueForSetToObj(object valueinObj)
        {
            // The language id is looked up again from the selected name; with an empty combo,
            // SelectedItem is null.
            return new TransDictinarySetting(this.chTransActivated.Checked, (string)this.cmbSelectedLanguage.SelectedItem, Singleton<UserTranslation>.Instance.GetLanguageIDByLanguageName((string)this.cmbSelectedLanguage.SelectedItem));
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            if (vals.Length != 1 || !(vals[0] is TransDictinarySetting))
                return;

            this.editedTransDictSett = (TransDictinarySetting)vals[0];

            this.loading = true;
            // The combo is enabled exactly when the setting is enabled, matching what
            // chTransActivated_CheckedChanged does for user clicks.
            this.chTransActivated.Checked = this.cmbSelectedLanguage.Enabled = editedTransDictSett.Enabled;
            LoadComboContent(editedTransDictSett.LanguageShortCut, StudioSettings.Instance.TranslationDictionaryPath);
            this.loading = false;
        }

        private void LoadComboContent(string selectedLangId, string path)
        {
            // Items are cleared before the file check, so a missing dictionary leaves the combo
            // empty.
            this.cmbSelectedLanguage.Items.Clear();

            if (FlexIOBase.FileExists(path))
            {
                Singleton<UserTranslation>.Instance.Load(path);
            }
            else
            {
                return;
            }

            // The stored code is turned into a display name and matched by name against each
            // loaded variant; if none matches, the first item is selected.
            string selectedLanguage = Singleton<UserTranslation>.Instance.GetLanguageNameByLanguageID(selectedLangId);

            foreach (UserTranslation.LangVariant variant in Singleton<UserTranslation>.Instance.LoadedLanguageVariants)
            {
                int index = cmbSelectedLanguage.Items.Add(variant.Name);

                if (variant.Name == selectedLanguage)
                {
                    this.cmbSelectedLanguage.SelectedIndex = index;
                }
            }

            if (this.cmbSelectedLanguage.SelectedIndex == -1 && this.cmbSelectedLanguage.Items.Count > 0)
            {
                this.cmbSelectedLanguage.SelectedIndex = 0;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        #endregion

        private void chTransActivated_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loading)
            {
                return;
            }

            this.cmbSelectedLanguage.Enabled = this.chTransActivated.Checked;

            ValueChanged(this, new EventArgs());
        }

        private void cmbSelectedLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loading)
            {
                return;
            }

            ValueChanged(this, new EventArgs());
        }
    }
}
