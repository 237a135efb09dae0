/*
 * Point settings item whose decoration context is IUVPCapacitor. It adds no fields or overrides
 * beyond that type, so everything else comes from DecorablePointSettingsItem.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [SerializedClass("capacitorSettings")]
    public class CapacitorSettings : DecorablePointSettingsItem
    {
        public CapacitorSettings()
        {
        }

        public override Type DecorationContextType => typeof (IUVPCapacitor);
    }
}
