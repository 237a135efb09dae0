/*
 * Mirrors a core LabelSettings item for components drawn as nailstickies in nailboard views. It
 * covers line pattern, line thickness, placement, font and decorations. Each property stores into
 * a field and raises PropertyChanged only when the value differs. The constructor copies the core
 * values in, and ToHpd builds a new LabelSettings from the fields and the DecorationController's
 * decoration set.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using ApiProp = QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Settings for components whose symbols are replaced by nailstickies in nailboard views.
    /// </summary>
    public class LabelNbSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        /// <summary>
        /// These are filled by the constructor and read back directly by ToHpd.
        /// </summary>
        internal ApiLinePattern _linePattern;
        internal ValueHolder _lineThickness;
        internal bool _place;
        internal ApiFont _font;

        #region Properties
        /// <inheritdoc cref="LineStyleSettingsItem.Pattern"/>
        public ApiLinePattern LinePattern
        {
            get => _linePattern;
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_linePattern == value)
                {
                    return;
                }

                _linePattern = value;
                OnPropertyChanged(nameof(LinePattern));
            }
        }

        /// <inheritdoc cref="LineStyleSettingsItem.LineWidth"/>
        public ApiProp.LengthProperty LineThickness
        {
            get => new ApiProp.LengthProperty(_lineThickness);
            set
            {
                // A null wrapper is rejected first. The stored holder then changes only if ==
                // reports a different one.
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_lineThickness == value.GetValueHolder())
                {
                    return;
                }

                _lineThickness = value.GetValueHolder();
                OnPropertyChanged(nameof(LineThickness));
            }
        }

        /// <inheritdoc cref="DecorablePointSettingsItem.Place"/>
        public ApiProp.BooleanProperty Place
        {
            // Each read builds a new wrapper from the field.
            get => new ApiProp.BooleanProperty(_place);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_place == value)
                {
                    return;
                }

                _place = value;
                OnPropertyChanged(nameof(Place));
            }
        }

        /// <summary>
        /// When the sender is the stored font, the Font setter returns early on equality, so the
        /// explicit raise below is what reports the edit.
        /// </summary>
        private void OnFontPropertyChanged(object sender, System.EventArgs arg)
        {
            Font = sender as ApiFont;
            OnPropertyChanged(nameof(Font));
        }

        /// <inheritdoc cref="LineFontSettingsItem.Font"/>
        public ApiFont Font
        {
            get
            {
                // This hands back the stored font itself; its change handler is detached before it is
                // attached, so a font edit raises Font once.
                var font = _font;
                font.PropertyChanged -= OnFontPropertyChanged;
                font.PropertyChanged += OnFontPropertyChanged;
                return font;
            }
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // A new font instance is stored without the handler. It is subscribed only when
                // the Font getter next returns it.
                if (_font == value)
                {
                    return;
                }

                _font = value;
                OnPropertyChanged(nameof(Font));
            }
        }

        /// <inheritdoc cref="IDecorableDisplayConfigSetting.DecorationController"/>
        public DecorationController DecorationController { get; }
        #endregion

        internal LabelNbSetting(LabelSettings hpdSetting) : base(hpdSetting)
        {
            _place = hpdSetting.Place;
            // The line pattern crosses between the API and core enums by a cast of the underlying
            // value, and ToHpd casts it back the same way.
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            _font = new ApiFont(hpdSetting.Font);
            // The controller receives the core decoration set and this setting as its owner.
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // This call must come before the initializer below reads HpDDecorationSet.
            this.DecorationController.CreateHpdDecoSet();
            var hpdSetting = new LabelSettings
            {
                Place = this._place,
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)this._linePattern,
                LineWidth = this._lineThickness,
                Font = this._font.ToHpd(),
                DecorationSet = this.DecorationController.HpDDecorationSet
            };
            return hpdSetting;
        }
    }
}
