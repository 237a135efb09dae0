/*
 * Mirrors a core spider-diagram settings item for nailboard splices. It covers line pattern,
 * thickness, color, font, leg length, placement and decorations. Each property validates input and
 * raises PropertyChanged only when the stored field changes. The constructor copies the core
 * values in. ToHpd writes them into a new core item after the DecorationController has built its
 * decoration set.
 */
using System.Drawing;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using SettingItemBase = QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract.DisplayConfigurationSettingsItem;
using HpdSpiderDiagram = QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems.SpiderDiagramSettings;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using static QUADATO.Harness.API.Common.Extensions;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Settings for splice spider diagram in nailboard.
    /// </summary>
    public class SpliceSpiderDiagramSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        /// <summary>
        /// These are filled by the constructor and read back directly by ToHpd.
        /// </summary>
        internal ApiLinePattern _linePattern;
        internal ValueHolder _lineThickness;
        internal Color _color;
        internal ApiFont _font;
        internal ValueHolder _legLength;
        internal bool _place;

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
        public LengthProperty LineThickness
        {
            get => new LengthProperty(_lineThickness);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // The holder from the wrapper is compared with == against the stored one, and only
                // a difference is stored and reported.
                if (_lineThickness == value.GetValueHolder())
                {
                    return;
                }

                _lineThickness = value.GetValueHolder();
                OnPropertyChanged(nameof(LineThickness));
            }
        }

        /// <inheritdoc cref="LineColorSettingsItem.Color"/>
        public ColorProperty Color
        {
            get => new ColorProperty(_color);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // The wrapped value is cast to Color, so comparison and storage both use a plain
                // Color.
                if (_color == (Color)value.Value)
                {
                    return;
                }

                _color = (Color)value.Value;
                OnPropertyChanged(nameof(Color));
            }
        }

        /// <inheritdoc cref="LineFontSettingsItem.Font"/>
        public ApiFont Font
        {
            get
            {
                // This hands back the stored font itself; the handler is attached only once, so one
                // font edit raises Font once.
                var font = _font;
                font.PropertyChanged -= OnFontPropertyChanged;
                font.PropertyChanged += OnFontPropertyChanged;
                return font;
            }
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // A replacement font is stored without the handler. It gets subscribed the next
                // time the getter returns it.
                if (_font == value)
                {
                    return;
                }

                _font = value;
                OnPropertyChanged(nameof(Font));
            }
        }

        /// <summary>
        /// When the sender is the stored font, the setter returns early on equality, so the
        /// explicit raise below is what reports the font edit to listeners.
        /// </summary>
        private void OnFontPropertyChanged(object sender, System.EventArgs arg)
        {
            Font = sender as ApiFont;
            OnPropertyChanged(nameof(Font));
        }

        /// <inheritdoc cref="SpiderDiagramSettings.LegLength"/>
        public LengthProperty LegLength
        {
            get => new LengthProperty(_legLength);
            set
            {
                // A null wrapper is rejected first. The leg length is then stored as the raw
                // holder, which ToHpd writes to LegLength unchanged.
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_legLength == value.GetValueHolder())
                {
                    return;
                }

                _legLength = value.GetValueHolder();
                OnPropertyChanged(nameof(LegLength));
            }
        }

        /// <inheritdoc cref="SpiderDiagramSettings.Place"/>
        public BooleanProperty Place
        {
            get => new BooleanProperty(_place);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // The bool field is compared with the wrapper, and an equal value returns without
                // raising PropertyChanged.
                if (_place == value)
                {
                    return;
                }

                _place = value;
                OnPropertyChanged(nameof(Place));
            }
        }

        /// <inheritdoc cref="IDecorableDisplayConfigSetting.DecorationController"/>
        public DecorationController DecorationController { get; }
        #endregion

        internal SpliceSpiderDiagramSetting(HpdSpiderDiagram hpdSetting) :base (hpdSetting)
        {
            _place = hpdSetting.Place;
            // The line pattern crosses by enum cast on its underlying value, and ToHpd casts it
            // back the same way.
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            _color = hpdSetting.Color.Color;
            _font = new ApiFont(hpdSetting.Font);
            _legLength = hpdSetting.LegLength;
            // The controller receives the core decoration set and this setting as its owner.
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override SettingItemBase ToHpd()
        {
            // The decoration set must be built before the initializer below reads
            // HpDDecorationSet.
            DecorationController.CreateHpdDecoSet();
            var hpdSetting = new HpdSpiderDiagram
            {
                Place = this._place,
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)this._linePattern,
                LineWidth = this._lineThickness,
                Color = new FlexColor(this._color),
                Font = this._font.ToHpd(),
                LegLength = this._legLength,
                DecorationSet = DecorationController.HpDDecorationSet
            };
            return hpdSetting;
        }
    }
}
