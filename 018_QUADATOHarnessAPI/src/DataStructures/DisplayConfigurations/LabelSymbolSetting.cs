/*
 * Exposes the placement flag and the decorations of the text symbol setting item as an editable
 * API object. The constructor copies Place and builds a DecorationController over the item's
 * decoration set, with this setting as owner. ToHpd has the controller rebuild its set before
 * reading HpDDecorationSet into a new item.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Текстовые символы
    /// </summary>
    public class LabelSymbolSetting : BaseDisplayConfigurationSetting,IDecorableDisplayConfigSetting
    {
        internal bool _place;

        ///<summary>
        ///Размещение вблизи компонентов
        ///</summary>
        public BooleanProperty Place
        {
            get => new BooleanProperty(_place);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // An unchanged value returns before OnPropertyChanged, so repeated equal
                // assignments stay silent.
                if (_place == value) return;
                _place = value;
                OnPropertyChanged(nameof(Place));
            }
        }
        /// <inheritdoc />
        public DecorationController DecorationController { get; }
        
        internal LabelSymbolSetting(LabelSymbolSettings hpdSetting) : base(hpdSetting)
        {
            _place = hpdSetting.Place;
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Must precede the initializer, which reads HpDDecorationSet.
            DecorationController.CreateHpdDecoSet();
            return new LabelSymbolSettings
            {
                Place = _place,
                DecorationSet = DecorationController.HpDDecorationSet
            };
        }
    }
}
