// The user settings that the files read as Properties.Settings.Default (what the designer
// generates from a .settings file).
using System.Configuration;

namespace Quadato.IdentityClient.Core.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>The protected authentication data of the client "DesktopPlatform".</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DesktopPlatform
        {
            get { return (string)this["DesktopPlatform"]; }
            set { this["DesktopPlatform"] = value; }
        }
    }
}
