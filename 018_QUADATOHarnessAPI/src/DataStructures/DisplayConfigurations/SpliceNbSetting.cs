/*
 * Nailboard splice setting: the core SpliceSettings goes to the base constructor, and
 * GetHpdSetting creates a fresh default SpliceSettings.
 */
using HPD = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations {
    public class SpliceNbSetting : BaseNbSpecialComponentSetting {
        internal SpliceNbSetting( HPD.Nailboard.SettingItems.SpliceSettings hpdSetting ) : base( hpdSetting ) {
        }

        internal override HPD.Common.SettingItems.Abstract.DecorablePointSettingsItem GetHpdSetting() {
            return new HPD.Nailboard.SettingItems.SpliceSettings();
        }
    }
}
