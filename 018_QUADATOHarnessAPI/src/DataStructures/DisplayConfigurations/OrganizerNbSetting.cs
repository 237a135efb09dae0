/*
 * A nailboard organizer setting that holds three color flags copied from a core
 * SurfaceProtectionsSettings and writes them into a new core object on request. Public properties
 * expose each flag as a BooleanProperty. The setters reject null, ignore values equal to the
 * current flag and raise OnPropertyChanged only on a real change.
 */
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using HPD = QUADATO.Harness.ProjectCore.DisplayConfigurations;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations {
    /// <summary>
    /// Organizer nailboard settings
    /// </summary>
    public class OrganizerNbSetting : BaseDisplayConfigurationSetting {

        // fields
        internal bool _applyColorToBundles;
        internal bool _applyColorForCables;
        internal bool _applyColorToSurfaceProtections;

        /// <summary>
        /// The constructor copies the three core flags into fields; the setters change only these
        /// fields, not the core object passed in.
        /// </summary>
        internal OrganizerNbSetting( HPD.Common.SettingItems.SurfaceProtectionsSettings hpdSetting ) : base( hpdSetting ) {
            _applyColorToBundles = hpdSetting.ApplyColorForBundles;
            _applyColorForCables = hpdSetting.ApplyColorrForCables;
            _applyColorToSurfaceProtections = hpdSetting.ApplyColorToSurfaceProtection;
        }

        /// <summary>
        /// ToHpd builds a fresh core SurfaceProtectionsSettings from the current field values, so
        /// it includes every change made through the setters.
        /// </summary>
        internal override HPD.Common.SettingItems.Abstract.DisplayConfigurationSettingsItem ToHpd() {
            return new HPD.Common.SettingItems.SurfaceProtectionsSettings {
                ApplyColorForBundles = _applyColorToBundles,
                ApplyColorrForCables = _applyColorForCables,
                ApplyColorToSurfaceProtection = _applyColorToSurfaceProtections
            };
        }

        /// <summary>
        /// Apply color to surface
        /// </summary>
        public BooleanProperty ApplyColorToSurfaceProtections {
            // Each read wraps the current field in a new BooleanProperty.
            get { return new BooleanProperty( _applyColorToSurfaceProtections ); }
            set {
                Validations.ValidateNonNullArguments( () => new object[] { value } );
                // This comparison and the assignment below rely on BooleanProperty converting to
                // bool. An equal value returns early, so no change notification fires.
                if (_applyColorToSurfaceProtections == value) {
                    return;
                }

                _applyColorToSurfaceProtections = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Apply color to bundle
        /// </summary>
        public BooleanProperty ApplyColorToBundles {
            get { return new BooleanProperty( _applyColorToBundles ); }
            set {
                Validations.ValidateNonNullArguments( () => new object[] { value } );
                if (_applyColorToBundles == value) {
                    return;
                }

                _applyColorToBundles = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Apply color to cables
        /// </summary>
        public BooleanProperty ApplyColorToCables {
            get { return new BooleanProperty( _applyColorForCables ); }
            set {
                Validations.ValidateNonNullArguments( () => new object[] { value } );
                if (_applyColorForCables == value) {
                    return;
                }

                _applyColorForCables = value;
                OnPropertyChanged();
            }
        }
    }
}
