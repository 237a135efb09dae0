/*
 * Exposes one annotation display configuration entry to API callers and translates it to and from
 * the internal AnnotationSettings item. The constructor copies the item's line, frame, end-symbol,
 * font and rotation values into fields. ToHpd builds a fresh AnnotationSettings from those fields,
 * so edits made through the properties reach the internal model only when ToHpd is called. Each
 * property setter rejects null, ignores a value equal to the stored one, and otherwise stores the
 * value and raises a change notification, so listeners hear only about real changes. Edits made on
 * the font returned by Font are passed on as a Font change of this setting.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using System.Drawing;


namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Annotation settings.
    /// </summary>
    public class AnnotationSetting : BaseDisplayConfigurationSetting
    {
        /// <summary>
        /// Enum fields hold API enum values that are cast to and from core enums by their numeric
        /// value, so the paired enums must use the same numbers.
        /// </summary>
        private ApiEndSymbolType _symbolShape;
        private ApiProperties.LengthProperty _symbolShapeSize;
        private ApiBorderType _textBox;
        private BooleanProperty _textBoxVisible;
        internal ApiLinePattern _linePattern;
        /// <summary>
        /// Line thickness and text rotation are kept as raw value holders and wrapped in a new
        /// property object on each read, while the symbol size is kept already wrapped.
        /// </summary>
        internal ValueHolder _lineThickness;
        internal Color _color;
        internal ApiFont _font;
        internal ValueHolder _textRotation;

        /// <summary>
        /// FrameSettings, EndSettings, Color and Font of the source item are read through member
        /// access, so each must be set or construction throws a NullReferenceException.
        /// </summary>
        internal AnnotationSetting(AnnotationSettings hpdSetting) : base(hpdSetting)
        {
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            _color = hpdSetting.Color.Color;
            _textBox = (QUADATO.Harness.API.Common.Enums.ApiBorderType)hpdSetting.FrameSettings.FrameType;
            _textBoxVisible = hpdSetting.FrameSettings.FrameVisible;
            _symbolShape = (QUADATO.Harness.API.Common.Enums.ApiEndSymbolType)hpdSetting.EndSettings.EndType;
            // The end size is wrapped once here, and ToHpd unwraps it again with GetValueHolder.
            _symbolShapeSize = new ApiProperties.LengthProperty(hpdSetting.EndSettings.EndSizeVH);
            _font = new ApiFont(hpdSetting.Font);
            _textRotation = hpdSetting.TextRotation;
        }

        /// <summary>
        /// Builds a new internal item on every call rather than updating the one given to the
        /// constructor; each enum cast maps by number, so an API pattern with value 2 becomes the
        /// core pattern with value 2.
        /// </summary>
        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            return new AnnotationSettings
            {
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern,
                LineWidth = _lineThickness,
                Color = new FlexColor(_color),
                FrameSettings = new AnnotationConfiguration { FrameType = (QUADATO.Harness.Core.AnnotationFrameType)_textBox, FrameVisible = _textBoxVisible, EndType = (QUADATO.Harness.Core.AnnotationEndType)_symbolShape, EndSizeVH = _symbolShapeSize.GetValueHolder() },
                Font = _font.ToHpd(),
                TextRotation = _textRotation
            };
        }

        /// <summary>
        /// Symbol shape. 
        /// </summary>
        public ApiEndSymbolType SymbolShape
        {
            get => _symbolShape;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // The equality guard keeps a re-assignment of the current value from raising a
                // notification; the same guard is used by every setter below.
                if (_symbolShape == value) return;
                _symbolShape = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Symbol shape size. 
        /// </summary>
        public ApiProperties.LengthProperty SymbolShapeSize
        {
            get => _symbolShapeSize;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_symbolShapeSize == value) return;
                _symbolShapeSize = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Text box property. 
        /// </summary>
        public ApiBorderType TextBox
        {
            get => _textBox;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_textBox == value) return;
                _textBox = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Text box visible. 
        /// </summary>
        public BooleanProperty TextBoxVisible
        {
            get => _textBoxVisible;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_textBoxVisible == value) return;
                _textBoxVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Pattern of lines.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get => _linePattern;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_linePattern == value) return;
                _linePattern = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Thickness of lines.
        /// </summary>
        public ApiProperties.LengthProperty LineThickness
        {
            // Each read returns a new wrapper around the stored value holder, and the setter keeps
            // only the holder taken from the given property.
            get => new ApiProperties.LengthProperty(_lineThickness);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_lineThickness == value.GetValueHolder()) return;
                _lineThickness = value.GetValueHolder();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Color of line.
        /// </summary>
        public ColorProperty Color
        {
            // The color is stored as a System.Drawing.Color, so a read wraps it in a new
            // ColorProperty and the setter casts the property's Value back to Color.
            get => new ColorProperty(_color);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_color == (Color)value.Value) return;
                _color = (Color)value.Value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting for Font. 
        /// </summary>
        public ApiFont Font
        {
            get
            {
                // The handler is attached to the stored font only once, so edits made on the
                // returned font are reported once as a change of this setting.
                var temp = _font;
                temp.PropertyChanged -= OnFontPropertyChanged;
                temp.PropertyChanged += OnFontPropertyChanged;
                return temp;
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                // The cast to object makes this a reference comparison, so assigning a different
                // font instance with the same content still counts as a change.
                if ((object)_font == value) return;
                _font = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Handler attached by the Font getter. When the sender is the font already stored, the
        /// assignment stops at the reference check, so the explicit raise below is what reports the
        /// edit; a sender that is another font replaces the stored one first.
        /// </summary>
        private void OnFontPropertyChanged(object sender, System.EventArgs arg)
        {
            Font = sender as ApiFont;
            OnPropertyChanged(nameof(Font));
        }

        /// <summary>
        /// Rotation of text.
        /// </summary>
        public AngleProperty TextRotation
        {
            // Follows the LineThickness pattern, wrapping the stored holder in a new AngleProperty
            // on each read.
            get => new AngleProperty(_textRotation);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                if (_textRotation == value.GetValueHolder()) return;
                _textRotation = value.GetValueHolder();
                OnPropertyChanged();
            }
        }
    }
}
