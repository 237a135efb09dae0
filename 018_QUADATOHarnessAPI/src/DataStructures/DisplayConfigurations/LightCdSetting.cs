/*
 * Wraps a LightSettingsItem in the Cd special-component setting base by passing it to the base
 * constructor; the GetHpdSetting override returns a new LightSettingsItem rather than the wrapped
 * one.
 */
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class LightCdSetting : BaseCdSpecialComponentSetting
    {

        internal LightCdSetting(LightSettingsItem hpdSetting) : base(hpdSetting)
        {

        }
        internal override DecorablePathControlPointSettingItem GetHpdSetting()
        {
            var result = new LightSettingsItem();
            return result;
        }
    }
}
