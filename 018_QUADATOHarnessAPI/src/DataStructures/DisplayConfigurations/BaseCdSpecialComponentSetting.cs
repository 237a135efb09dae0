using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Base for cable-drawing special-component settings: copies the core item's values into fields
    /// on construction and writes them back onto the item returned by GetHpdSetting in ToHpd.
    /// </summary>
    public abstract class BaseCdSpecialComponentSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        internal bool _showDrawing;
        internal bool _showSymbol;
        internal ApiLinePattern _linePattern;
        internal ValueHolder _lineThickness;
        internal System.Drawing.Color _color;

        /// <summary>
        /// The decoration set is handed to a DecorationController that also receives this instance.
        /// </summary>
        internal BaseCdSpecialComponentSetting(DecorablePathControlPointSettingItem hpdSetting) : base(hpdSetting)
        {
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            _color = hpdSetting.Color.Color;
            _showDrawing = hpdSetting.ShowDrawing;
            _showSymbol = hpdSetting.ShowSymbol;
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        /// <summary>
        /// ApiProperty for enabling the display mode to show the drawing for the special component. At least one of ShowDrawing and
        /// ShowSymbol can be true at any given time.
        /// </summary>
        public BooleanProperty ShowDrawing
        {
            get => new BooleanProperty(_showDrawing);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_showDrawing == value) return;
                // Turning ShowDrawing off forces ShowSymbol on, so the two flags are never both
                // false; only ShowDrawing's change is announced, though ShowSymbol may also change
                // here.
                if (!value) _showSymbol = true;
                _showDrawing = value;
                OnPropertyChanged(nameof(ShowDrawing));
            }
        }

        /// <summary>
        /// ApiProperty for enabling the display mode to show a symbol for the special component. At least one of ShowDrawing and
        /// ShowSymbol can be true at any given time.
        /// </summary>
        public BooleanProperty ShowSymbol
        {
            get => new BooleanProperty(_showSymbol);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_showSymbol == value) return;
                _showSymbol = value;
                // Mirror of the ShowDrawing rule: clearing ShowSymbol forces ShowDrawing on, and
                // no separate notification is raised for ShowDrawing.
                if (!value) _showDrawing = true;
                OnPropertyChanged(nameof(ShowSymbol));
            }
        }

        /// <summary>
        /// ApiProperty for changing the line pattern of the shape displayed for the special component
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get => _linePattern;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_linePattern == value) return;
                _linePattern = value;
                OnPropertyChanged(nameof(LinePattern));
            }
        }

        /// <summary>
        /// ApiProperty for defining the line width of the displayed shape.
        /// </summary>
        public LengthProperty LineThickness
        {
            // Each read wraps the stored value holder in a new LengthProperty; the setter compares
            // and stores only the holder.
            get => new LengthProperty(_lineThickness);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_lineThickness == value.GetValueHolder()) return;
                _lineThickness = value.GetValueHolder();
                OnPropertyChanged(nameof(LineThickness));
            }
        }

        /// <summary>
        /// ApiProperty for defining the color of the displayed shape.
        /// </summary>
        public ColorProperty Color
        {
            get => new ColorProperty(_color);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                // Only the System.Drawing.Color inside the property is kept, so a change is
                // detected by comparing colors.
                if (_color == value.Value) return;
                _color = value.Value;
                OnPropertyChanged(nameof(Color));
            }
        }

        public DecorationController DecorationController { get; }

        internal abstract DecorablePathControlPointSettingItem GetHpdSetting();

        /// <summary>
        /// The decoration set is rebuilt by the controller before it is read, so edits made through
        /// DecorationController reach the returned item.
        /// </summary>
        internal override ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract.DisplayConfigurationSettingsItem ToHpd()
        {
            var hpdSetting = GetHpdSetting();
            DecorationController.CreateHpdDecoSet();
            hpdSetting.DecorationSet = DecorationController.HpDDecorationSet;
            hpdSetting.Color = new MathLib.Styling.FlexColor(_color);
            hpdSetting.Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern;
            hpdSetting.LineWidth = _lineThickness;
            hpdSetting.ShowDrawing = _showDrawing;
            hpdSetting.ShowSymbol = _showSymbol;
            return hpdSetting;
        }
    }
}
