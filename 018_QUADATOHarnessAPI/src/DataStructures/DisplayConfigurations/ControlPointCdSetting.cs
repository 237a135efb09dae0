/*
 * Holds an editable API copy of a cable drawing ControlPointSettingItem with line pattern, line
 * thickness, color and size. Unlike the decorated settings, it has no DecorationController, so
 * ToHpd just maps the four fields onto a new ControlPointSettingItem. Each setter stores the new
 * value and raises OnPropertyChanged only when it differs from the current one.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.MathLib.Styling;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using HDCSettings = QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "API plugins don't need localization")]
    public class ControlPointCdSetting : BaseDisplayConfigurationSetting
    {
        internal ApiLinePattern _linePattern;
        internal Core.Props.ValueHolder _lineThickness;
        internal Color _color;
        internal Core.Props.ValueHolder _size;

        internal ControlPointCdSetting(HDCSettings.ControlPointSettingItem hpdSetting) : base(hpdSetting)
        {
            // ApiLinePattern and LPattern are cast into each other by value, here and in ToHpd, so
            // their members must line up.
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            // Keeps only the Color from the item's FlexColor; ToHpd wraps it again.
            _color = hpdSetting.Color.Color;
            _size = hpdSetting.Size;
        }

        /// <summary>
        /// Returns a new item on each call; the one passed to the constructor is not modified.
        /// </summary>
        internal override ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract.DisplayConfigurationSettingsItem ToHpd()
        {
            var setting = new HDCSettings.ControlPointSettingItem
            {
                Color = new FlexColor(_color),
                Size = _size,
                LineWidth = _lineThickness,
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern
            };

            return setting;
        }

        public ApiLinePattern LinePattern
        {
            get => _linePattern;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // An unchanged pattern returns without a notification.
                if (_linePattern == value)
                    return;

                _linePattern = value;
                OnPropertyChanged(nameof(LinePattern));
            }
        }

        public LengthProperty LineThickness
        {
            get => new LengthProperty(_lineThickness);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // Compares with the holder produced by GetValueHolder; that holder is what gets
                // stored on a change.
                if (_lineThickness == value.GetValueHolder())
                    return;

                _lineThickness = value.GetValueHolder();
                OnPropertyChanged(nameof(LineThickness));
            }
        }

        public ColorProperty Color
        {
            get => new ColorProperty(_color);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // The property's Value is cast to Color for both the comparison and the store.
                if (_color == (Color)value.Value)
                    return;

                _color = (Color)value.Value;
                OnPropertyChanged(nameof(Color));
            }
        }

        public LengthProperty Size
        {
            get => new LengthProperty(_size);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // Same holder comparison as LineThickness: equal means no store and no
                // notification.
                if (_size == value.GetValueHolder())
                    return;

                _size = value.GetValueHolder();
                OnPropertyChanged(nameof(Size));
            }
        }
    }
}
