/*
 * Wraps a FuseSettings in the Nb special-component setting base by passing it to the base
 * constructor; the GetHpdSetting override returns a new FuseSettings rather than the wrapped one.
 */
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class FuseNbSetting : BaseNbSpecialComponentSetting
    {
        internal FuseNbSetting(FuseSettings hpdSetting) : base(hpdSetting)
        {

        }

        internal override DecorablePointSettingsItem GetHpdSetting()
        {
            var result = new FuseSettings();
            return result;
        }
    }
}
