/*
 * Maps two kinds of core display settings into API objects: a balloon annotation setting, and an
 * abstract base for point-based special components that carry a decoration set. Each class copies
 * the core item's values into fields in its constructor. Its properties expose those fields
 * through setters that validate the argument, return early on an unchanged value and otherwise
 * raise a property-changed notification. ToHpd then writes the fields into a core item. Enums are
 * converted by casting between the API and core types, so both sides depend on matching numeric
 * values. The special-component base has subclasses supply the concrete core item through
 * GetHpdSetting.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Every field is filled from a BomAnnotationSettings item in the constructor, and ToHpd writes
    /// each one into a new item. A value added to this class therefore needs both a constructor
    /// line and a ToHpd line, or it will not survive the round trip.
    /// </summary>
    public class BalloonSetting : BaseDisplayConfigurationSetting
    {
        internal ApiLinePattern _linePattern;
        internal ValueHolder _lineThickness;
        internal System.Drawing.Color _color;
        internal ApiFont _font;
        internal ValueHolder _textRotation;
        internal bool _showAccessory;
        internal bool _aggregateAccessory;
        internal System.Drawing.Color _textColor;
        /// <summary>
        /// The symbol size is kept as a LengthProperty object rather than a ValueHolder. Its getter
        /// therefore returns the stored object itself, unlike LineThickness, which wraps its holder
        /// anew on each read.
        /// </summary>
        private ApiEndSymbolType _symbolShape;
        private LengthProperty _symbolShapeSize;
        internal ApiFont _quantifierFont;
        internal System.Drawing.Color _quantifierColor;
        internal ValueHolder _quantifierTextRotation;


        private ApiBorderType _textBox;
        /// <summary>
        /// Stored as a BooleanProperty, so TextBoxVisible returns this same object instead of
        /// building a new wrapper as ShowAccessory does.
        /// </summary>
        private BooleanProperty _textBoxVisible;

        private ApiBorderType _accessoryTextBox;
        private BooleanProperty _accessoryTextBoxVisible;

        private ApiAccessoryAnnotationPosition _annotationPositions;

        private ApiAccessoryQuantifierPosition _quantifierPosition;

        /// <summary>
        /// FrameSettings, EndSettings and AccessoryFrameSettings are dereferenced below, so the
        /// item must have all three set or construction throws a NullReferenceException.
        /// </summary>
        internal BalloonSetting(ProjectCore.DisplayConfigurations.Nailboard.SettingItems.BomAnnotationSettings hpdSetting) :
            base(hpdSetting)
        {
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            _color = hpdSetting.Color.Color;

            // Casting between enums does not check the value, so a core value with no matching API
            // member is still stored as its raw number.
            _textBox = (QUADATO.Harness.API.Common.Enums.ApiBorderType)hpdSetting.FrameSettings.FrameType;
            _textBoxVisible = hpdSetting.FrameSettings.FrameVisible;

            _symbolShape = (QUADATO.Harness.API.Common.Enums.ApiEndSymbolType)hpdSetting.EndSettings.EndType;
            // The core length holder is wrapped here; ToHpd unwraps it again with GetValueHolder.
            _symbolShapeSize = new LengthProperty(hpdSetting.EndSettings.EndSizeVH);

            // Each font is converted into an API font object; ToHpd converts it back with
            // ApiFont.ToHpd.
            _font = new ApiFont(hpdSetting.Font);
            _textColor = hpdSetting.TextColor.Color;
            _showAccessory = hpdSetting.ShowAccessory;
            _aggregateAccessory = hpdSetting.AggregateAccessory;
            _textRotation = hpdSetting.TextRotation;

            _accessoryTextBox = (QUADATO.Harness.API.Common.Enums.ApiBorderType)hpdSetting.AccessoryFrameSettings.FrameType;
            _accessoryTextBoxVisible = hpdSetting.AccessoryFrameSettings.FrameVisible;


            // The core GridType value becomes AnnotationPositions, and QuantityPosition becomes
            // QuantifierPosition.
            _annotationPositions = (QUADATO.Harness.API.Common.Enums.ApiAccessoryAnnotationPosition)hpdSetting.GridType;
            _quantifierPosition = (QUADATO.Harness.API.Common.Enums.ApiAccessoryQuantifierPosition)hpdSetting.QuantityPosition;
            _quantifierTextRotation = hpdSetting.QuantityTextRotation;
            _quantifierColor = hpdSetting.QuantityColor.Color;

            _quantifierFont = new ApiFont(hpdSetting.QuantityFont);
        }

        /// <summary>
        /// ApiProperty for changing the visibility of the text box around the text of the balloon.
        /// </summary>
        public BooleanProperty TextBoxVisible
        {
            get => _textBoxVisible;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                // Setters in this class follow the same pattern: a value equal to the stored one
                // returns without notifying, and anything else is stored and then announced by
                // property name.
                if (_textBoxVisible == value) return;
                _textBoxVisible = value;
                OnPropertyChanged(nameof(TextBoxVisible));
            }
        }

        /// <summary>
        /// ApiProperty for changing the shape at the end of the circle and balloonline connection.
        /// </summary>
        public ApiEndSymbolType SymbolShape
        {
            get => _symbolShape;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_symbolShape == value) return;
                _symbolShape = value;
                OnPropertyChanged(nameof(SymbolShape));
            }
        }

        /// <summary>
        /// ApiProperty for changing the length of the end symbol.
        /// </summary>
        public LengthProperty SymbolShapeSize
        {
            get => _symbolShapeSize;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                // This check compares the LengthProperty objects themselves, whereas LineThickness
                // compares the ValueHolders taken from them.
                if (_symbolShapeSize == value) return;
                _symbolShapeSize = value;
                OnPropertyChanged(nameof(SymbolShapeSize));
            }
        }

        /// <summary>
        /// ApiProperty for changing the border using spline lines around the balloon.
        /// </summary>
        public ApiBorderType TextBox
        {
            get => _textBox;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_textBox == value) return;
                _textBox = value;
                OnPropertyChanged(nameof(TextBox));
            }
        }

        /// <summary>
        /// ApiProperty to set the border using splines which shows the boundary line for the accessory of the balloon.
        /// </summary>
        public ApiBorderType AccessoryTextBox
        {
            get => _accessoryTextBox;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_accessoryTextBox == value) return;
                _accessoryTextBox = value;
                OnPropertyChanged(nameof(AccessoryTextBox));
            }
        }

        /// <summary>
        /// ApiProperty to make the boundary lines of the accessory border visible or invisible.
        /// </summary>
        public BooleanProperty AccessoryTextBoxVisible
        {
            get => _accessoryTextBoxVisible;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_accessoryTextBoxVisible == value) return;
                _accessoryTextBoxVisible = value;
                OnPropertyChanged(nameof(AccessoryTextBoxVisible));
            }
        }

        /// <summary>
        /// ApiProperty to hold the setting of the accessory annotation position setting.
        /// same as the Grid setting under ShowAccessory in the settings item.
        /// </summary>
        public ApiAccessoryAnnotationPosition AnnotationPositions
        {
            get => _annotationPositions;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_annotationPositions == value) return;
                _annotationPositions = value;
                OnPropertyChanged(nameof(AnnotationPositions));
            }
        }

        /// <summary>
        /// ApiProperty to chabge the quantifier position of the accessory annotation
        /// </summary>
        public ApiAccessoryQuantifierPosition QuantifierPosition
        {
            get => _quantifierPosition;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_quantifierPosition == value) return;
                _quantifierPosition = value;
                OnPropertyChanged(nameof(QuantifierPosition));
            }
        }

        /// <summary>
        /// ApiProperty for the access of pattern used for displaying the circle line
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
        /// ApiProperty for the thickness of the circle line.
        /// </summary>
        public LengthProperty LineThickness
        {
            // Each read builds a new LengthProperty around the stored holder. The setter keeps
            // only the holder extracted from the argument, not the argument object.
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
        /// ApiProperty for color of the balloon.
        /// </summary>
        public ColorProperty Color
        {
            get => new ColorProperty(_color);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_color == value.Value) return;
                _color = value.Value;
                OnPropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// ApiProperty for font of the bubble text.
        /// </summary>
        public ApiFont Font
        {
            get
            {
                // ApiFont is a reference type, since it is used with the as operator below, so
                // this returns the stored font object rather than a copy. Changes made through it
                // raise its PropertyChanged, which reaches OnFontPropertyChanged.
                var newApiFont = _font;
                // The handler is detached before it is attached, so the font holds it only once
                // however often Font is read.
                newApiFont.PropertyChanged -= OnFontPropertyChanged;
                newApiFont.PropertyChanged += OnFontPropertyChanged;
                return newApiFont;
            }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                // A newly assigned font gets OnFontPropertyChanged attached only the next time
                // Font is read. Until then, changes made to that object do not reach this
                // setting's handler.
                if (_font == value) return;
                _font = value;
                OnPropertyChanged(nameof(Font));
            }
        }

        /// <summary>
        /// ApiProperty for rotation text.
        /// </summary>
        public AngleProperty TextRotation
        {
            // As with LineThickness, every read wraps the stored holder in a new AngleProperty,
            // and the setter keeps only the holder.
            get => new AngleProperty(_textRotation);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_textRotation == value.GetValueHolder()) return;
                _textRotation = value.GetValueHolder();
                OnPropertyChanged(nameof(TextRotation));
            }
        }

        /// <summary>
        /// ApiProperty for display of accessory in the annotation label
        /// </summary>
        public BooleanProperty ShowAccessory
        {
            get => new BooleanProperty(_showAccessory);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_showAccessory == value) return;
                _showAccessory = value;
                OnPropertyChanged(nameof(ShowAccessory));
            }
        }

        /// <summary>
        /// ApiProperty for aggregating the accessories in the annotation label
        /// </summary>
        public BooleanProperty AggregateAccessory
        {
            get => new BooleanProperty(_aggregateAccessory);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_aggregateAccessory == value) return;
                _aggregateAccessory = value;
                OnPropertyChanged(nameof(AggregateAccessory));
            }
        }

        /// <summary>
        /// ApiProperty the text or symbol color
        /// </summary>
        public ColorProperty TextColor
        {
            get => new ColorProperty(_textColor);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_textColor == value.Value) return;
                _textColor = value.Value;
                OnPropertyChanged(nameof(TextColor));
            }
        }

        /// <summary>
        /// ApiProperty for font of the quantifier text.
        /// </summary>
        public ApiFont QuantifierFont
        {
            get
            {
                // Same pattern as Font: the stored font is returned and its handler is attached
                // only once.
                var newApiFont = _quantifierFont;
                // The handler is detached before it is attached, so the quantifier font holds it
                // at most once.
                newApiFont.PropertyChanged -= OnQuantifierFontPropertyChanged;
                newApiFont.PropertyChanged += OnQuantifierFontPropertyChanged;
                return newApiFont;
            }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_quantifierFont == value) return;
                // As with Font, the handler is attached to a newly assigned quantifier font only
                // when QuantifierFont is next read.
                _quantifierFont = value;
                OnPropertyChanged(nameof(QuantifierFont));
            }
        }

        /// <summary>
        /// The sender is normally the stored font object itself, which the setter's equality check
        /// skips, so the explicit notification below is what reports the edit. A sender that is not
        /// an ApiFont turns into null and goes to the setter's null validation.
        /// </summary>
        private void OnFontPropertyChanged(object sender, System.EventArgs arg)
        {
            Font = sender as ApiFont;
            OnPropertyChanged(nameof(Font));
        }

        /// <summary>
        /// This mirrors OnFontPropertyChanged for the quantifier font. The explicit notification
        /// covers the case where the setter returns early on the same object.
        /// </summary>
        private void OnQuantifierFontPropertyChanged(object sender, System.EventArgs arg)
        {
            QuantifierFont = sender as ApiFont;
            OnPropertyChanged(nameof(QuantifierFont));
        }

        /// <summary>
        /// ApiProperty for quantifier text/symbol color
        /// </summary>
        public ColorProperty QuantifierColor
        {
            get => new ColorProperty(_quantifierColor);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_quantifierColor == value.Value) return;
                _quantifierColor = value.Value;
                OnPropertyChanged(nameof(QuantifierColor));
            }
        }

        /// <summary>
        /// ApiProperty for quantifier rotation text.
        /// </summary>
        public AngleProperty QuantifierTextRotation
        {
            // Every read wraps the stored quantifier rotation holder in a new AngleProperty.
            get => new AngleProperty(_quantifierTextRotation);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_quantifierTextRotation == value.GetValueHolder()) return;
                _quantifierTextRotation = value.GetValueHolder();
                OnPropertyChanged(nameof(QuantifierTextRotation));
            }
        }

        /// <summary>
        /// Builds a fresh BomAnnotationSettings from the current field values on each call, so
        /// changes to the returned item do not flow back into this object.
        /// </summary>
        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            var hpdSetting = new ProjectCore.DisplayConfigurations.Nailboard.SettingItems.BomAnnotationSettings();
            hpdSetting.Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern;
            hpdSetting.LineWidth = _lineThickness;
            hpdSetting.Color = new MathLib.Styling.FlexColor(_color);
            // The text box frame type, its visibility and the end symbol values are combined into
            // one new AnnotationConfiguration.
            hpdSetting.FrameSettings = new Graphics.Renderables.Lib2D.AnnotationConfiguration()
            {
                FrameType = (QUADATO.Harness.Core.AnnotationFrameType)_textBox, FrameVisible = _textBoxVisible,
                EndType = (QUADATO.Harness.Core.AnnotationEndType)_symbolShape,
                EndSizeVH = _symbolShapeSize.GetValueHolder()
            };
            // Each API font is converted back into its core form with ApiFont.ToHpd.
            hpdSetting.Font = _font.ToHpd();
            hpdSetting.TextColor = new MathLib.Styling.FlexColor(_textColor);
            hpdSetting.ShowAccessory = _showAccessory;
            hpdSetting.AggregateAccessory = _aggregateAccessory;
            hpdSetting.TextRotation = _textRotation;
            // The accessory frame configuration is given only a frame type and a visibility flag.
            hpdSetting.AccessoryFrameSettings = new Graphics.Renderables.Lib2D.AnnotationConfiguration()
            {FrameType = (QUADATO.Harness.Core.AnnotationFrameType)_accessoryTextBox, FrameVisible = _accessoryTextBoxVisible};
            // These casts reverse the constructor's enum conversions and rely on the same numeric
            // correspondence.
            hpdSetting.GridType = (QUADATO.Harness.Core.AnnotationGridType)_annotationPositions;
            hpdSetting.QuantityPosition = (QUADATO.Harness.Core.AnnotationQuantityPosition)_quantifierPosition;
            hpdSetting.QuantityTextRotation = _quantifierTextRotation;
            hpdSetting.QuantityColor = new MathLib.Styling.FlexColor(_quantifierColor);
            hpdSetting.QuantityFont = _quantifierFont.ToHpd();

            return hpdSetting;
        }
    }

    /// <summary>
    /// Shared base for point-based special component settings with a line pattern, a line
    /// thickness, a place flag and a decoration set. Subclasses provide the concrete core item
    /// through GetHpdSetting, and ToHpd fills that item with these values.
    /// </summary>
    public abstract class BaseNbSpecialComponentSetting : BaseDisplayConfigurationSetting,
        IDecorableDisplayConfigSetting
    {
        internal ApiLinePattern _linePattern;
        internal ValueHolder _lineThickness;
        internal bool _place;


        /// <summary>
        /// Reads the place flag, the line style and the decoration set from the item. The
        /// DecorationController is built from the item's DecorationSet and is given this setting as
        /// its owner.
        /// </summary>
        internal BaseNbSpecialComponentSetting(DecorablePointSettingsItem hpdSetting) : base(hpdSetting)
        {
            _place = hpdSetting.Place;
            // This cast does not check the value, so a core pattern with no named API member keeps
            // its raw number.
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        /// <summary>
        /// ApiProperty to change the line pattern of the special component.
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
        /// ApiProperty to change the display thickness of the shape.
        /// </summary>
        public LengthProperty LineThickness
        {
            // Each read wraps the stored holder in a new LengthProperty; the setter keeps only the
            // holder taken from its argument.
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
        /// ApiProperty to change whether the special component is placed.
        /// </summary>
        public BooleanProperty Place
        {
            get => new BooleanProperty(_place);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if (_place == value) return;
                _place = value;
                OnPropertyChanged(nameof(Place));
            }
        }

        /// <summary>
        /// This property is assigned once in the constructor and cannot be replaced afterwards, so
        /// decoration changes go through this controller.
        /// </summary>
        public DecorationController DecorationController { get; }

        /// <summary>
        /// Each subclass returns the core item of its own type that ToHpd then fills.
        /// </summary>
        internal abstract DecorablePointSettingsItem GetHpdSetting();

        internal override ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract.
            DisplayConfigurationSettingsItem ToHpd()
        {
            var hpdSetting = GetHpdSetting();
            // CreateHpdDecoSet is called before HpDDecorationSet is read on the next line. Keep
            // this order when changing the method, because the assignment takes whatever that
            // property holds at that moment.
            DecorationController.CreateHpdDecoSet();
            hpdSetting.DecorationSet = DecorationController.HpDDecorationSet;
            // Only the place flag, the pattern, the width and the decoration set are written here;
            // any other values on the item are left as GetHpdSetting returned them.
            hpdSetting.Place = _place;
            hpdSetting.Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern;
            hpdSetting.LineWidth = _lineThickness;
            return hpdSetting;
        }
    }
}
