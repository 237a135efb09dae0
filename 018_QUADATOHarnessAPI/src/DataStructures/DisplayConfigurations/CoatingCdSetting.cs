/*
 * Holds an editable API copy of a cable drawing coating setting backed by a NodeSettingsItem. The
 * constructor reads the place flag and the display length, width and color. The properties update
 * those fields and notify only on real changes. ToHpd writes them into a new NodeSettingsItem,
 * together with the decoration set rebuilt by the DecorationController, and leaves the source item
 * untouched.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using HarnessDisplayConfigs = QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "API plugins don't need localization")]
    public class CoatingCdSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        /// <summary>
        /// Maps to NodeSettingsItem.Place; the coating fields map to DisplayLength, DisplayColor
        /// and DisplayWidth in both the constructor and ToHpd, so renaming or adding one means
        /// changing both.
        /// </summary>
        internal bool _place;
        internal Core.Props.ValueHolder _coatingLength;
        internal Color _coatingColor;
        internal Core.Props.ValueHolder _coatingWidth;


        public DecorationController DecorationController { get; }


        internal CoatingCdSetting(HarnessDisplayConfigs.NodeSettingsItem hpdSetting) : base(hpdSetting)
        {
            _place = hpdSetting.Place;
            _coatingLength = hpdSetting.DisplayLength;
            // Only the Color inside the item's FlexColor is stored; ToHpd wraps it in a new
            // FlexColor.
            _coatingColor = hpdSetting.DisplayColor.Color;
            _coatingWidth = hpdSetting.DisplayWidth;

            // Passing this links the controller to its owning setting; the controller is not
            // replaced afterwards.
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Builds HpDDecorationSet before the initializer reads it into the new item.
            DecorationController.CreateHpdDecoSet();

            var setting = new HarnessDisplayConfigs.NodeSettingsItem
            {
                DisplayLength = _coatingLength,
                DisplayWidth = _coatingWidth,
                DisplayColor = new FlexColor(_coatingColor),
                Place = _place,
                DecorationSet = DecorationController.HpDDecorationSet
            };

            return setting;
        }

        public BooleanProperty Place
        {
            get => new BooleanProperty(_place);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // Equal values return without raising OnPropertyChanged.
                if (_place == value)
                    return;

                _place = value;
                OnPropertyChanged(nameof(Place));
            }
        }

        public LengthProperty CoatingLength
        {
            get => new LengthProperty(_coatingLength);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // Compares the stored holder with the one GetValueHolder returns; on a difference,
                // that returned holder is stored.
                if (_coatingLength == value.GetValueHolder())
                    return;

                _coatingLength = value.GetValueHolder();
                OnPropertyChanged(nameof(CoatingLength));
            }
        }

        public ColorProperty CoatingColor
        {
            get => new ColorProperty(_coatingColor);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // The ColorProperty's Value is cast to Color for both the check and the
                // assignment.
                if (_coatingColor == (Color)value.Value)
                    return;

                _coatingColor = (Color)value.Value;
                OnPropertyChanged(nameof(CoatingColor));
            }
        }

        public LengthProperty CoatingWidth
        {
            get => new LengthProperty(_coatingWidth);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_coatingWidth == value.GetValueHolder())
                    return;

                _coatingWidth = value.GetValueHolder();
                OnPropertyChanged(nameof(CoatingWidth));
            }
        }
    }
}
