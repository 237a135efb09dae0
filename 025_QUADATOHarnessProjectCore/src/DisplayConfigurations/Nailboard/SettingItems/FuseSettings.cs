/*
 * Point settings item whose decoration context is IUVPFuse. All stored values and behaviour beyond
 * that type come from DecorablePointSettingsItem.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [SerializedClass("fuseSettings")]
    public class FuseSettings : DecorablePointSettingsItem
    {
        public FuseSettings()
        {
        }

        public override Type DecorationContextType => typeof (IUVPFuse);
    }
}
