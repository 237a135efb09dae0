/*
 * Wraps the core cable-drawing ResistorSettingsItem: the constructor passes it to the base class,
 * and GetHpdSetting returns a new default instance of that same core type.
 */
using HPD = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations {
    /// <summary>
    /// Special component symbol nailboard settings
    /// </summary>
    public class ResistorCdSetting : BaseCdSpecialComponentSetting {
        internal ResistorCdSetting( HPD.CableDrawing.SettingItems.ResistorSettingsItem hpdSetting ) : base( hpdSetting ) {
        }

        internal override HPD.CableDrawing.SettingItems.Abstract.DecorablePathControlPointSettingItem GetHpdSetting() {
            return new HPD.CableDrawing.SettingItems.ResistorSettingsItem();
        }
    }
}
