/*
 * Wraps a nailboard's cable tie symbol settings, a single place flag plus decorations, as an
 * editable API object whose Place setter raises PropertyChanged only on a real change. ToHpd
 * builds a new CableTieSymbolSettings from the flag and the decoration set that
 * DecorationController prepares just before.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Represents the cable tie symbol display configuration for a nailboard.
    /// </summary>
    public class CableTieSymbolSetting: BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        internal bool _place;

        /// <summary>
        /// Specifies the decoration for a cable tie symbol.
        /// </summary>
        public DecorationController DecorationController { get; }

        internal CableTieSymbolSetting(CableTieSymbolSettings hpdSetting): base(hpdSetting)
        {
            _place = hpdSetting.Place;
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Called before HpDDecorationSet is read on the next line, so the new item carries the
            // freshly prepared set.
            DecorationController.CreateHpdDecoSet();
            var newData = new CableTieSymbolSettings {Place = _place, DecorationSet = DecorationController.HpDDecorationSet};

            return newData;
        }
        
        /// <summary>
        /// Indicates whether cable tie symbols can be placed.
        /// </summary>
        public BooleanProperty Place
        {
            get => new BooleanProperty(_place);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                // An unchanged value returns here, so no PropertyChanged is raised for an
                // assignment that changes nothing.
                if(Place == value)
                    return;

                _place = value;
                OnPropertyChanged();
            }
        }
    }
}
