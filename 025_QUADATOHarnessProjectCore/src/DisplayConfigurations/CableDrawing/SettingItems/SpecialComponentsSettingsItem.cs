/*
 * Settings item with no values of its own: Init sets nothing and CloneMe ignores the passed item,
 * returning a new empty instance.
 */
using System.Xml.Serialization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [SerializedClass("specialcomponentsettings")]
    public class SpecialComponentsSettingsItem : DisplayConfigurationSettingsItem
    {
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            // The argument is never read, so it may be of any type or null.
            return new SpecialComponentsSettingsItem();
        }

        public override void Init()
        {
        }
    }
}
