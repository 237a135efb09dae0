/*
 * Holds an editable API copy of a cable drawing ControlPathEndSymbolSettingItem that exposes only
 * the ShowWires flag plus decorations. The constructor copies the flag and wraps the item's
 * decoration set in a DecorationController. ToHpd first has that controller build its decoration
 * set, then returns a new item holding the flag and that set.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System.Diagnostics.CodeAnalysis;
using HarnessDisplayConfigs = QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "API plugins don't need localization")]
    public class ConnectableObjectDrawingCdSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        internal bool _showWires;

        public DecorationController DecorationController { get; }


        internal ConnectableObjectDrawingCdSetting(HarnessDisplayConfigs.ControlPathEndSymbolSettingItem hpdSetting) : base(hpdSetting)
        {
            _showWires = hpdSetting.ShowWires;

            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Has to come before HpDDecorationSet is read below.
            DecorationController.CreateHpdDecoSet();

            var setting = new HarnessDisplayConfigs.ControlPathEndSymbolSettingItem
            {
                ShowWires = _showWires,
                DecorationSet = DecorationController.HpDDecorationSet
            };

            return setting;
        }

        public BooleanProperty ShowWires
        {
            get => new BooleanProperty(_showWires);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // An unchanged value skips both the store and the notification.
                if (_showWires == value)
                    return;

                _showWires = value;
                OnPropertyChanged(nameof(ShowWires));
            }
        }
    }
}
