/*
 * Nailboard resistor setting: the core ResistorSettings goes to the base constructor, and
 * GetHpdSetting creates a fresh default ResistorSettings.
 */
using HPD = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations {
    public class ResistorNbSetting : BaseNbSpecialComponentSetting {
        internal ResistorNbSetting( HPD.Nailboard.SettingItems.ResistorSettings hpdSetting ) : base( hpdSetting ) {
        }

        internal override HPD.Common.SettingItems.Abstract.DecorablePointSettingsItem GetHpdSetting() {
            return new HPD.Nailboard.SettingItems.ResistorSettings();
        }
    }
}
