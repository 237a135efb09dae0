/*
 * Splice point cable-drawing setting: the core SplicePointSettingItem goes to the base
 * constructor, and GetHpdSetting returns a new default instance of that same core type.
 */
using HPD = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations {
    /// <summary>
    /// Splice point cable drawing settings
    /// </summary>
    public class SpliceCdSetting : BaseCdSpecialComponentSetting {
        internal SpliceCdSetting( HPD.CableDrawing.SettingItems.SplicePointSettingItem hpdSetting ) : base( hpdSetting ) {
        }

        internal override HPD.CableDrawing.SettingItems.Abstract.DecorablePathControlPointSettingItem GetHpdSetting() {
            return new HPD.CableDrawing.SettingItems.SplicePointSettingItem();
        }
    }
}
