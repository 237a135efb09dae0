/*
 * Holds an editable API copy of a cable drawing clip setting. The constructor copies line pattern,
 * thickness, color and the drawing and symbol visibility flags out of a ClipSettingItem. The
 * public properties change these fields and raise a change notification only when the value
 * differs, and ToHpd builds a new ClipSettingItem from the current fields. Decorations go through
 * a DecorationController created over the item's decoration set, with this setting as its owner.
 * The two visibility setters are linked: switching one off switches the other on.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using HDCCdSettingItemsAbstract = QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "API plugins don't need localization")]
    public class ClipCdSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        /// <summary>
        /// Turning either of these two flags off through its setter turns the other on; the
        /// constructor copies both as given, without that check.
        /// </summary>
        internal bool _showDrawing;
        internal bool _showSymbol;
        internal ApiLinePattern _linePattern;
        internal Core.Props.ValueHolder _lineThickness;
        internal Color _color;

        public BooleanProperty ShowDrawing
        {
            get => new BooleanProperty(_showDrawing);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // An unchanged value returns early, so no notification fires and the linked flag
                // is left alone.
                if (_showDrawing == value)
                    return;

                // Example: with symbol false, setting ShowDrawing to false first sets symbol to
                // true, so the two are not both off after this call.
                if (!value)
                    _showSymbol = true;

                _showDrawing = value;
                OnPropertyChanged(nameof(ShowDrawing));
            }
        }

        public BooleanProperty ShowSymbol
        {
            get => new BooleanProperty(_showSymbol);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_showSymbol == value)
                    return;

                _showSymbol = value;

                // Mirrors the ShowDrawing rule; here the own flag is written first, which gives
                // the same end state.
                if (!value)
                    _showDrawing = true;

                OnPropertyChanged(nameof(ShowSymbol));
            }
        }


        /// <summary>
        /// Created once in the constructor and kept for the setting's lifetime.
        /// </summary>
        public DecorationController DecorationController { get; }


        internal ClipCdSetting(ClipSettingItem hpdSetting) : base(hpdSetting)
        {
            // Casts between ApiLinePattern and LPattern by underlying value, here and in ToHpd, so
            // the two enums must keep matching members.
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            // Only the Color of the stored FlexColor is kept; ToHpd wraps it in a new FlexColor.
            _color = hpdSetting.Color.Color;
            _showDrawing = hpdSetting.ShowDrawing;
            _showSymbol = hpdSetting.ShowSymbol;

            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Must run before the initializer below reads HpDDecorationSet.
            DecorationController.CreateHpdDecoSet();

            // A new item is built on each call; the ClipSettingItem given to the constructor is
            // not changed.
            var setting = new ClipSettingItem
            {
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern,
                LineWidth = _lineThickness,
                Color = new FlexColor(_color),
                ShowDrawing = _showDrawing,
                ShowSymbol = _showSymbol,
                DecorationSet = DecorationController.HpDDecorationSet
            };

            return setting;
        }

        public ApiLinePattern LinePattern
        {
            get => _linePattern;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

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

                // The ColorProperty's Value is cast to Color both for the comparison and for the
                // stored value.
                if (_color == (Color)value.Value)
                    return;

                _color = (Color)value.Value;
                OnPropertyChanged(nameof(Color));
            }
        }
    }
}
