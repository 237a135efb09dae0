/*
 * Exposes the hatch override of the channel setting item as an API object. It holds a flag telling
 * whether to override and a HatchInfo describing the hatch. The constructor turns the item's
 * override pattern into a HatchInfo, and ToHpd turns it back inside a new AppearanceEditData. The
 * flag and the hatch are stored independently.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.AppCore;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Штриховка родительского
    /// </summary>
    public class OrganizerHatchSetting : BaseDisplayConfigurationSetting
    {
        internal bool _hatchOverride;

        ///<summary>
        ///Замещать
        ///</summary>
        public BooleanProperty HatchOverride
        {
            get => new BooleanProperty(_hatchOverride);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_hatchOverride == value) return;
                _hatchOverride = value;
                OnPropertyChanged(nameof(HatchOverride));
            }
        }

        private HatchInfo _hatch;
        ///<summary>
        ///Штриховка
        ///</summary>
        public HatchInfo Hatch
        {
            get => _hatch;
            set
            {
                // Unlike the flag setter, no null validation here: null is accepted, and ToHpd
                // then writes a null Override.
                if (_hatch == value) return;
                _hatch = value;
                OnPropertyChanged(nameof(Hatch));
            }
        }

        internal OrganizerHatchSetting(ChannelSettings hpdSetting) : base(hpdSetting)
        {
            _hatchOverride = hpdSetting.Override;
            // Null when either OverridePattern or its Override is null. The ?. keeps a missing
            // OverridePattern from throwing.
            _hatch = hpdSetting.OverridePattern?.Override == null ? null : new HatchInfo(hpdSetting.OverridePattern);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // An AppearanceEditData is always created. A null hatch, or one whose ToHpd result is
            // not a Pattern, comes back as edit data with a null Override, not as a null
            // OverridePattern.
            return new ChannelSettings
            {
                Override = _hatchOverride,
                OverridePattern = new AppearanceEditData
                {
                    Override = _hatch?.ToHpd() as Pattern
                }
            };
        }
    }
}
