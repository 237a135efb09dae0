/*
 * Extends the table settings wrapper with a Place flag. The constructor reads the flag from a
 * TableSettingsPlace, and the Place property exposes and changes it with the same null check and
 * change notification as the inherited flags. ToHpd writes the flag into a TableSettingsPlace
 * together with every inherited table field.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class TablePlaceSetting : TableSetting
    {
        internal bool _place;
        public BooleanProperty Place
        {
            // Each read gives a new BooleanProperty built from the bool field, so only assigning
            // the property changes _place.
            get { return new BooleanProperty(_place); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_place == value)
                {
                    return;
                }
                _place = value;
                OnPropertyChanged(nameof(Place));
            }
        }

        internal TablePlaceSetting(TableSettingsPlace hpdSetting) : base(hpdSetting)
        {
            _place = hpdSetting.Place;
        }

        /// <summary>
        /// Like the base ToHpd, this rebuilds the decoration set first and assigns it to the result.
        /// </summary>
        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            DecorationController.CreateHpdDecoSet();
            // This fills the same fields in the same way as TableSetting.ToHpd and adds Place;
            // base.ToHpd is not called, so a field added to TableSetting.ToHpd must also be added
            // here.
            var result = new TableSettingsPlace(TableType, GetTableColumnsForHpD())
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
                HeaderOnBottom = _headerOnBottom,
                AutoFit = _autoFit,
                TableColumnSettings = TableColumnsTriplets.Clone(),
                Place = _place
            };
            result.DecorationSet = DecorationController.HpDDecorationSet;
            return result;
        }
    }
}
