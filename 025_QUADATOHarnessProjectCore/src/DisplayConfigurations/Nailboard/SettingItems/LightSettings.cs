/*
 * Point settings item whose decoration context is IUVPLight. All stored values and behaviour
 * beyond that type come from DecorablePointSettingsItem.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [SerializedClass("lightSettings")]
    public class LightSettings : DecorablePointSettingsItem
    {
        public LightSettings()
        {
        }

        public override Type DecorationContextType => typeof (IUVPLight);
    }
}
