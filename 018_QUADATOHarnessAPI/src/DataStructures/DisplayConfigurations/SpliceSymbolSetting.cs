/*
 * Splice symbol setting: the core SpliceSymbolSettings goes to the base constructor, and
 * GetHpdInstance returns a new default SpliceSymbolSettings typed as BaseComponentSymbolSettings.
 */
using HPD = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations {
    public class SpliceSymbolSetting : BaseSpecialComponentSymbolSetting {
        internal SpliceSymbolSetting( HPD.Common.SettingItems.SpliceSymbolSettings hpdSetting ) : base( hpdSetting ) {
        }

        internal override HPD.Nailboard.SettingItems.BaseComponentSymbolSettings GetHpdInstance() {
            return new HPD.Common.SettingItems.SpliceSymbolSettings() ;
        }
    }
}
