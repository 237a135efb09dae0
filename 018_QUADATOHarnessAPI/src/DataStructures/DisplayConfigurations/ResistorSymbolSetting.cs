/*
 * Resistor symbol setting: the core ResistorSymbolSettings goes to the base constructor, and
 * GetHpdInstance returns a new default ResistorSymbolSettings typed as
 * BaseComponentSymbolSettings.
 */
using HPD = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations {
    public class ResistorSymbolSetting : BaseSpecialComponentSymbolSetting {
        internal ResistorSymbolSetting( HPD.Common.SettingItems.ResistorSymbolSettings hpdSetting ) : base( hpdSetting ) {
        }

        internal override HPD.Nailboard.SettingItems.BaseComponentSymbolSettings GetHpdInstance() {
            return new HPD.Common.SettingItems.ResistorSymbolSettings() ;
        }
    }
}
