/*
 * Wraps a nailboard fan-in pin settings item as an API setting whose four values (line pattern,
 * line width, color and size) can be edited. The constructor copies them out of the item, each
 * property reads or replaces one field and raises a change notification, and ToHpd builds a new
 * item from the current fields.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using HpdData = QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using System.Drawing;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Contains a display visual settings of a fan-in pin.
    /// </summary>
    /// <remarks>
    /// <ol>
    /// <li>The instances of the class can be created with the help of 
    /// <see cref="Factories.Settings.DisplayConfigurations.UniversalSettingsFactory"/>.</li>
    /// </ol>
    /// </remarks>
    public class FanInPinNbSetting : BaseDisplayConfigurationSetting
    {
        #region Default values
        /// <summary>
        /// Internal fields that the constructor fills and ToHpd reads back; the properties are the
        /// public way to change them.
        /// </summary>
        internal ApiLinePattern _linePattern;
        internal ValueHolder _lineThickness;
        internal Color _color;
        internal ValueHolder _size;
        #endregion

        #region Properties

        /// <summary>
        /// A pattern type of fan-in pin lines.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get { return _linePattern; }
            set
            {
                // Null is rejected before the comparison, so a null value never reaches the field.
                Validations.ValidateNonNullArguments(() => new { value });

                // Assigning the value already held returns early, so no change notification is
                // raised.
                if (_linePattern == value)
                    return;

                _linePattern = value;

                OnPropertyChanged(nameof(LinePattern));
            }
        }

        /// <summary>
        /// The line thickness of fan-in pin lines.
        /// </summary>
        public LengthProperty LineThickness
        {
            // Each read wraps the stored holder in a new LengthProperty instead of returning a
            // cached wrapper.
            get { return new LengthProperty(_lineThickness); }
            set
            {
                Validations.ValidateNonNullArguments(() => new { value });

                // The holder is taken out of the incoming property twice, once to compare and once
                // to store.
                if (_lineThickness == value.GetValueHolder())
                    return;

                _lineThickness = value.GetValueHolder();

                OnPropertyChanged(nameof(LineThickness));
            }
        }

        /// <summary>
        /// The color of fan-in pin lines.
        /// </summary>
        public ColorProperty Color
        {
            get { return new ColorProperty(_color); }
            set
            {
                Validations.ValidateNonNullArguments(() => new { value });

                // The color is unwrapped from the ColorProperty by casting its Value to Color,
                // both for the comparison and for the store.
                if (_color == (Color)value.Value)
                    return;

                _color = (Color)value.Value;

                OnPropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// The size of fan-in pin lines.
        /// </summary>
        public LengthProperty Size
        {
            get { return new LengthProperty(_size); }
            set
            {
                Validations.ValidateNonNullArguments(() => new { value });

                if (_size == value.GetValueHolder())
                    return;

                _size = value.GetValueHolder();

                OnPropertyChanged(nameof(Size));
            }
        }
        #endregion

        #region Constructors

        internal FanInPinNbSetting(HpdData.FanInPinSettings hpdSetting)
            : base(hpdSetting)
        {
            // The enum cast keeps the numeric value, so ApiLinePattern and LPattern must list
            // their members with matching numbers.
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;

            // Only the plain Color is kept from the item's color, and ToHpd wraps it in a new
            // FlexColor.
            _color = hpdSetting.Color.Color;

            _size = hpdSetting.Size;
        }

        #endregion

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Each call builds a new FanInPinSettings, and the pattern goes back through the same
            // numeric cast used in the constructor.
            var setting = new HpdData.FanInPinSettings
            {
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern,
                LineWidth = _lineThickness,

                Color = new FlexColor(_color),

                Size = _size,
            };

            return setting;
        }
    }
}
