/*
 * Holds the underlying settings item a setting was built from, requires each subclass to produce a
 * new item through ToHpd, and gives subclasses an internal change event.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;


namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Represents a base display configuration setting class for the display configurations.
    /// </summary>
    public abstract class BaseDisplayConfigurationSetting
    {
        internal DisplayConfigurationSettingsItem _hpdSetting;

        internal abstract DisplayConfigurationSettingsItem ToHpd();

        internal BaseDisplayConfigurationSetting(DisplayConfigurationSettingsItem hpdSetting)
        {
            _hpdSetting = hpdSetting;
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills propertyName with the calling property's name, so setters call
        /// this with no argument.
        /// </summary>
        internal void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
