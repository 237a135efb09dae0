/*
 * Point settings item whose decoration context is IUVPResistor. It adds no fields or overrides, so
 * everything else comes from DecorablePointSettingsItem.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [SerializedClass("resistorSettings")]
    public class ResistorSettings : DecorablePointSettingsItem
    {
        public ResistorSettings()
        {
        }

        public override Type DecorationContextType => typeof (IUVPResistor);
    }
}
