/*
 * Wraps a FuseSymbolSettings in the special-component symbol setting base through the base
 * constructor; the GetHpdInstance override returns a new FuseSymbolSettings rather than the
 * wrapped one.
 */
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class FuseSymbolSetting : BaseSpecialComponentSymbolSetting
    {
        internal FuseSymbolSetting(FuseSymbolSettings hpdSetting) : base(hpdSetting)
        {
        }

        internal override BaseComponentSymbolSettings GetHpdInstance()
        {
            var result = new FuseSymbolSettings();
            return result;
        }
    }
}
