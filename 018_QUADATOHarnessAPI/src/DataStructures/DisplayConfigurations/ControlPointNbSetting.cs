/*
 * Holds an editable API copy of a nailboard ControlPointSettings item: line pattern, line
 * thickness, color, size and the RoundBendingRadii flag. The constructor reads them from the item.
 * The setters change a field and raise OnPropertyChanged only when the value differs. ToHpd writes
 * all five into a new ControlPointSettings. Unlike the clip and coating settings, this class has
 * no decoration handling.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using HarnessDisplayConfigs = QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "API plugins don't need localization")]
    public class ControlPointNbSetting : BaseDisplayConfigurationSetting
    {
        internal ApiLinePattern _linePattern;
        internal Core.Props.ValueHolder _lineThickness;
        internal Color _color;
        internal Core.Props.ValueHolder _size;
        /// <summary>
        /// Maps to UpdateRoundBendRadius on the item, in both the constructor and ToHpd, so a
        /// change to this mapping must be made in both places.
        /// </summary>
        internal bool _roundBendingRadii;

        internal ControlPointNbSetting(HarnessDisplayConfigs.ControlPointSettings hpdSetting) : base(hpdSetting)
        {
            // Casts the item's LPattern to ApiLinePattern by underlying value; ToHpd casts back
            // the same way, so the enums must keep matching members.
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            // Only the Color is kept from the FlexColor; ToHpd builds a new FlexColor from it.
            _color = hpdSetting.Color.Color;
            _size = hpdSetting.Size;
            _roundBendingRadii = hpdSetting.UpdateRoundBendRadius;
        }

        /// <summary>
        /// Builds a fresh ControlPointSettings each call and leaves the constructor's item
        /// unchanged.
        /// </summary>
        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            var setting = new HarnessDisplayConfigs.ControlPointSettings
            {
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern,
                LineWidth = _lineThickness,
                Color = new FlexColor(_color),
                Size = _size,
                UpdateRoundBendRadius = _roundBendingRadii
            };

            return setting;
        }

        public ApiLinePattern LinePattern
        {
            get => _linePattern;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // Returns early on an equal pattern, so listeners see no event.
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

                // Compares with the holder from GetValueHolder and stores that same holder when it
                // differs.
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

                // The ColorProperty's Value is cast to Color both for the check and for the stored
                // field.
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

                // Same holder comparison as LineThickness; an equal size raises nothing.
                if (_size == value.GetValueHolder())
                    return;

                _size = value.GetValueHolder();
                OnPropertyChanged(nameof(Size));
            }
        }

        public BooleanProperty RoundBendingRadii
        {
            get => new BooleanProperty(_roundBendingRadii);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // An unchanged flag returns early without a notification.
                if (_roundBendingRadii == value)
                    return;

                _roundBendingRadii = value;
                OnPropertyChanged(nameof(RoundBendingRadii));
            }
        }
    }
}
