/*
 * Exposes the coloring flags of a cable drawing surface protection setting. The constructor copies
 * the two flags, each public BooleanProperty edits one copy and raises OnPropertyChanged on
 * change, and ToHpd returns a new SurfaceProtectionsSettings built from them. Unlike the decorable
 * settings, it carries no decoration set.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class OrganizerCdSetting: BaseDisplayConfigurationSetting
    {
        internal bool _applyColorToSurfaceProtections;
        internal bool _applyColorToBundles;

        #region P U B L I C

        public BooleanProperty ApplyColorToSurfaceProtections
        {
            get => new BooleanProperty(_applyColorToSurfaceProtections);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // Compares against a freshly built BooleanProperty of the current field, so
                // assigning the same flag returns before any notification.
                if (ApplyColorToSurfaceProtections == value) return;

                _applyColorToSurfaceProtections = value;
                OnPropertyChanged();
            }
        }

        public BooleanProperty ApplyColorToBundles
        {
            get => new BooleanProperty(_applyColorToBundles);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (ApplyColorToBundles == value) return;

                _applyColorToBundles = value;
                OnPropertyChanged();
            }
        }

        #endregion

        internal OrganizerCdSetting(SurfaceProtectionsSettings hpdSetting) : base(hpdSetting)
        {
            // API and core names differ: ApplyColorToBundles maps to ApplyColorForBundles, and
            // ApplyColorToSurfaceProtections maps to the singular ApplyColorToSurfaceProtection.
            // ToHpd uses the same pairing.
            _applyColorToBundles = hpdSetting.ApplyColorForBundles;
            _applyColorToSurfaceProtections = hpdSetting.ApplyColorToSurfaceProtection;
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            var hpdSetting = new SurfaceProtectionsSettings
            {
                ApplyColorForBundles = _applyColorToBundles,
                ApplyColorToSurfaceProtection = _applyColorToSurfaceProtections
            };

            return hpdSetting;
        }
    }
}
