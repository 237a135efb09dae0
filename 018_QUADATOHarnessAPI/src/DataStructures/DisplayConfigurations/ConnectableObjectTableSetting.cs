/*
 * Extends TablePlaceSetting with two nailboard table flags, ShowUnconnectedWires and
 * ShowUnconnectedPins, read from a TableSettingsPlace. ToHpd rebuilds a complete
 * TableSettingsPlace from the inherited fields: text and line styles converted with ToHpdStyle,
 * the header, title, note and sizing flags, the placement flag and the column settings. It adds
 * the two flags defined here and the decoration set from the inherited DecorationController.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System.Diagnostics.CodeAnalysis;
using HarnessDisplayConfigs = QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "API plugins don't need localization")]
    public class ConnectableObjectTableSetting : TablePlaceSetting
    {
        internal bool _showUnconnectedWires;
        internal bool _showUnconnectedPins;

        internal ConnectableObjectTableSetting(HarnessDisplayConfigs.TableSettingsPlace hpdSetting) : base(hpdSetting)
        {
            _showUnconnectedWires = hpdSetting.ShowUnconnectedWires;
            _showUnconnectedPins = hpdSetting.ShowUnconnectedPins;
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Builds HpDDecorationSet, which is assigned to the new item after the initializer.
            DecorationController.CreateHpdDecoSet();
            // TableType and the column list from GetTableColumnsForHpD go through the constructor;
            // every other value is set in the initializer.
            var setting = new HarnessDisplayConfigs.TableSettingsPlace(TableType, GetTableColumnsForHpD())
            {
                TitleText = _titleText.ToHpdStyle(),
                ContentText = _contentText.ToHpdStyle(),
                NoteText = _noteText.ToHpdStyle(),
                HeaderText = _headerText.ToHpdStyle(),
                BorderLine = _borderLine.ToHpdStyle(),
                GridLine = _gridLine.ToHpdStyle(),
                UseHeader = _useHeader,
                Autosize = _autoSize,
                UseNote = _useNote,
                UseTitle = _useTitle,

                ShowUnconnectedWires = _showUnconnectedWires,
                ShowUnconnectedPins = _showUnconnectedPins,

                HeaderOnBottom = _headerOnBottom,
                AutoFit = _autoFit,
                TableColumnSettings = TableColumnsTriplets.Clone(),

                Place = _place
            };
            // Assigned outside the initializer, after CreateHpdDecoSet above has produced the set.
            setting.DecorationSet = DecorationController.HpDDecorationSet;

            return setting;
        }

        public BooleanProperty ShowUnconnectedWires
        {
            get => new BooleanProperty(_showUnconnectedWires);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // Equal values return early, with no notification.
                if (_showUnconnectedWires == value)
                    return;

                _showUnconnectedWires = value;
                OnPropertyChanged(nameof(ShowUnconnectedWires));
            }
        }

        public BooleanProperty ShowUnconnectedPins
        {
            get => new BooleanProperty(_showUnconnectedPins);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // Same early return for the pins flag.
                if (_showUnconnectedPins == value)
                    return;

                _showUnconnectedPins = value;
                OnPropertyChanged(nameof(ShowUnconnectedPins));
            }
        }
    }
}
