/*
 * Exposes the flat cable setting item inside harnesses as an API object with three values: a hatch
 * override flag, a flag for showing grouped pins, and an optional HatchInfo. Values are copied in
 * the constructor and written back by ToHpd. The setters validate, skip unchanged values and
 * notify, except Hatch, which accepts null.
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
    /// Ленточные кабели внутри жгутов (ND)
    /// </summary>
    public class RibbonCableNbSetting : BaseDisplayConfigurationSetting
    {
        internal bool _hatchOverride;

        ///<summary>
        ///Замещение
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

        /// <summary>
        /// Maps one to one onto the item's ShowFlatSuperpins, with no inversion in either
        /// direction.
        /// </summary>
        internal bool _showRibbonGroupedPins;
        ///<summary>
        ///Отображать контактные поверхности
        ///</summary>
        public BooleanProperty ShowRibbonGroupedPins
        {
            get => new BooleanProperty(_showRibbonGroupedPins);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_showRibbonGroupedPins == value) return;
                _showRibbonGroupedPins = value;
                OnPropertyChanged(nameof(ShowRibbonGroupedPins));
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
                // No null validation: null is a valid hatch and yields a null Override in ToHpd.
                if (_hatch == value) return;
                _hatch = value;
                OnPropertyChanged(nameof(Hatch));
            }
        }

        internal RibbonCableNbSetting(FlatCableSettings hpdSetting) : base(hpdSetting)
        {
            _hatchOverride = hpdSetting.Override;
            // Null when OverridePattern or its Override is missing. Otherwise the whole
            // OverridePattern is handed to HatchInfo.
            _hatch = hpdSetting.OverridePattern?.Override == null ? null : new HatchInfo(hpdSetting.OverridePattern);
            _showRibbonGroupedPins = hpdSetting.ShowFlatSuperpins;
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // The OverridePattern is always a new AppearanceEditData. A null hatch, or a HatchInfo
            // whose ToHpd result is not a Pattern, leaves its Override null.
            return new FlatCableSettings
            {
                ShowFlatSuperpins = _showRibbonGroupedPins,
                Override = _hatchOverride,
                OverridePattern = new AppearanceEditData
                {
                    Override = _hatch?.ToHpd() as Pattern
                }
            };
        }
    }
}
