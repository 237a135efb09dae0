/*
 * Mirrors a core FanPointSetting for nailboard fan points as sixteen fields, each with a property
 * that validates input and raises PropertyChanged only on a real change. The constructor copies
 * every core value in, and ToHpd builds a new FanPointSetting from the fields. The inner-note
 * type, prefix and vertical alignment are gated: their properties throw
 * PropertyIsNotEnabledException while InnerPinNotes is false. Changing alignment or offset also
 * needs AlignText. Font edits reach listeners through a handler that the Font getter attaches to
 * the stored font.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using System.Drawing;
using ApiProp = QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Settings for fan point in nailboard.
    /// </summary>
    public class FanPointNbSetting : BaseDisplayConfigurationSetting
    {
        /// <summary>
        /// These are filled by the constructor and read back by ToHpd. Being internal, they can
        /// also be reached by other types in the assembly without the property checks.
        /// </summary>
        internal ApiLinePattern _linePattern;
        internal ValueHolder _lineThickness;
        internal Color _color;
        internal ApiFont _font;
        internal bool _fanInPins;
        internal ValueHolder _wireSpan;
        internal ApiPinNoteType _pinNoteType;
        internal bool _showUnits;
        internal bool _alignText;
        internal bool _pinNotes;
        internal bool _innerPinNotes;
        internal ValueHolder _size;
        /// <summary>
        /// These four have no public path free of checks. InnerNoteType, InnerNotePrefix and
        /// Alignment go through ChekInnerNotesEnabled, and the Alignment and Offset setters also
        /// require AlignText.
        /// </summary>
        private ApiPinInnerNoteType _innerNoteType;
        private string _innerNotePrefix;
        private ApiTextVerticalAlign _alignment;
        private ValueHolder _offset;

        /// <inheritdoc cref="LineStyleSettingsItem.Pattern"/>
        public ApiLinePattern LinePattern
        {
            get => _linePattern;
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // Enum values are compared directly, and an equal value returns without raising
                // PropertyChanged.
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
                Common.Validations.ValidateNonNullArguments(() => value);
                // The holder taken from the new wrapper is compared with == against the stored
                // one. Only a difference is stored and reported.
                if (_lineThickness == value.GetValueHolder())
                {
                    return;
                }

                _lineThickness = value.GetValueHolder();
                OnPropertyChanged(nameof(LineThickness));
            }
        }

        /// <inheritdoc cref="LineColorSettingsItem.Color"/>
        public ApiProp.ColorProperty Color
        {
            get => new ApiProp.ColorProperty(_color);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // The wrapped value is cast to Color for both the comparison and the store, so the
                // field always holds a plain Color.
                if (_color == (Color)value.Value)
                {
                    return;
                }

                _color = (Color)value.Value;
                OnPropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// This runs when the font handed out by the Font getter changes. With the stored font as
        /// sender, the setter sees an equal value and returns early, so the explicit raise below is
        /// what tells listeners that Font changed.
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
                // The stored font itself is returned, not a copy, so edits made on it go straight
                // into the value ToHpd converts.
                var font = _font;
                // The handler is detached before it is attached, so one font edit raises Font once.
                font.PropertyChanged -= OnFontPropertyChanged;
                font.PropertyChanged += OnFontPropertyChanged;
                return font;
            }
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // A different font replaces the stored one here. It gets the change handler only
                // when the getter next hands it out.
                if (_font == value)
                {
                    return;
                }

                _font = value;
                OnPropertyChanged(nameof(Font));
            }
        }

        /// <inheritdoc cref="FanPointSetting.FanIn"/>
        public ApiProp.BooleanProperty FanInPins
        {
            get => new ApiProp.BooleanProperty(_fanInPins);
            set
            {
                // BooleanProperty values are compared with and stored into the bool field, so the
                // field always holds a plain bool.
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_fanInPins == value)
                {
                    return;
                }

                _fanInPins = value;
                OnPropertyChanged(nameof(FanInPins));
            }
        }

        /// <inheritdoc cref="FanPointSetting.Span"/>
        public ApiProp.AngleProperty WireSpan
        {
            get => new ApiProp.AngleProperty(_wireSpan);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                // The angle is kept as the raw holder from the wrapper, which is the same form
                // ToHpd writes to Span.
                if (_wireSpan == value.GetValueHolder())
                {
                    return;
                }

                _wireSpan = value.GetValueHolder();
                OnPropertyChanged(nameof(WireSpan));
            }
        }

        /// <inheritdoc cref="FanPointSetting.NoteType"/>
        public ApiPinNoteType PinNoteType
        {
            get => _pinNoteType;
            set
            {
                // Enum values pass the same null validation as wrapper types, and an unchanged
                // value returns without raising PropertyChanged.
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_pinNoteType == value)
                {
                    return;
                }

                _pinNoteType = value;
                OnPropertyChanged(nameof(PinNoteType));
            }
        }

        /// <inheritdoc cref="FanPointSetting.ShowUnits"/>
        public ApiProp.BooleanProperty ShowUnits
        {
            get => new ApiProp.BooleanProperty(_showUnits);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_showUnits == value)
                {
                    return;
                }

                _showUnits = value;
                OnPropertyChanged(nameof(ShowUnits));
            }
        }

        /// <inheritdoc cref="TextFontSettingsItem.AlignText"/>
        public ApiProp.BooleanProperty AlignText
        {
            get => new ApiProp.BooleanProperty(_alignText);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_alignText == value)
                {
                    return;
                }

                _alignText = value;
                OnPropertyChanged(nameof(AlignText));
            }
        }

        /// <inheritdoc cref="FanPointSetting.PinNotes"/>
        public ApiProp.BooleanProperty PinNotes
        {
            get => new ApiProp.BooleanProperty(_pinNotes);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_pinNotes == value)
                {
                    return;
                }

                _pinNotes = value;
                OnPropertyChanged(nameof(PinNotes));
            }
        }

        /// <inheritdoc cref="FanPointSetting.InnerPinNotes"/>
        public ApiProp.BooleanProperty InnerPinNotes
        {
            get => new ApiProp.BooleanProperty(_innerPinNotes);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_innerPinNotes == value)
                {
                    return;
                }

                _innerPinNotes = value;
                OnPropertyChanged(nameof(InnerPinNotes));
            }
        }

        /// <inheritdoc cref="NailPointSetting.Size"/>
        public ApiProp.LengthProperty Size
        {
            get => new ApiProp.LengthProperty(_size);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_size == value.GetValueHolder())
                {
                    return;
                }

                _size = value.GetValueHolder();
                OnPropertyChanged(nameof(Size));
            }
        }

        /// <summary>
        /// Enum members cross by plain casts, which keep the underlying number, while vertical
        /// alignment goes through ApiEnumMapping. The inner-note and alignment values are copied
        /// whatever InnerPinNotes and AlignText hold, so no enabled check runs here.
        /// </summary>
        internal FanPointNbSetting(FanPointSetting hpdSetting) : base(hpdSetting)
        {
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            _color = hpdSetting.Color.Color;
            // The core font is wrapped in a new ApiFont, which ToHpd later turns back into a core
            // font.
            _font = new ApiFont(hpdSetting.Font);
            _size = hpdSetting.Size;
            _alignText = hpdSetting.AlignText;
            _fanInPins = hpdSetting.FanIn;
            _showUnits = hpdSetting.ShowUnits;
            _wireSpan = hpdSetting.Span;
            _pinNoteType = (QUADATO.Harness.API.Common.Enums.ApiPinNoteType)hpdSetting.NoteType;
            _pinNotes = hpdSetting.PinNotes;
            _innerPinNotes = hpdSetting.InnerPinNotes;
            _innerNoteType = (QUADATO.Harness.API.Common.Enums.ApiPinInnerNoteType)hpdSetting.InnerNoteType;
            _innerNotePrefix = hpdSetting.InnerNotePrefix;
            _alignment = ApiEnumMapping.MapVerticalAlignToApi(hpdSetting.VAlign);
            _offset = hpdSetting.VAlignOffset;
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // All sixteen fields are written out. The private inner-note and alignment fields are
            // read directly, so their stored values reach the core item even while InnerPinNotes
            // or AlignText is false and their properties would throw.
            return new FanPointSetting
            {
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)this._linePattern,
                LineWidth = this._lineThickness,
                Color = new FlexColor(this._color),
                Font = this._font.ToHpd(),
                Size = this._size,
                AlignText = this._alignText,
                FanIn = this._fanInPins,
                ShowUnits = this._showUnits,
                Span = this._wireSpan,
                NoteType = (QUADATO.Harness.ProjectCore.FanOutPinNote)this._pinNoteType,
                PinNotes = this._pinNotes,
                InnerPinNotes = this._innerPinNotes,
                InnerNoteType = (QUADATO.Harness.ProjectCore.FanOutInnerPinNote)this._innerNoteType,
                InnerNotePrefix = this._innerNotePrefix,
                VAlign = ApiEnumMapping.MapVerticalAlignToHpd(this._alignment),
                VAlignOffset = this._offset
            };
        }

        /// <inheritdoc cref="TextFontSettingsItem.InnerNoteType"/>
        public ApiPinInnerNoteType InnerNoteType
        {
            get
            {
                // Reading throws while InnerPinNotes is false, so InnerPinNotes must be set to
                // true before this value can be read or changed.
                ChekInnerNotesEnabled();
                return _innerNoteType;
            }
            set
            {
                ChekInnerNotesEnabled();
                Common.Validations.ValidateNonNullArguments(() => value);
                if (_innerNoteType == value)
                {
                    return;
                }

                _innerNoteType = value;
                OnPropertyChanged(nameof(InnerNoteType));
            }
        }

        /// <inheritdoc cref="TextFontSettingsItem.InnerNotePrefix"/>
        public ApiProp.TextProperty InnerNotePrefix
        {
            get
            {
                ChekInnerNotesEnabled();
                return _innerNotePrefix;
            }
            set
            {
                // The enabled check runs before the null check, so while InnerPinNotes is false
                // even a null prefix yields PropertyIsNotEnabledException.
                ChekInnerNotesEnabled();
                Common.Validations.ValidateNonNullArguments(() => value);
                // The string field and TextProperty convert into each other for this comparison,
                // this assignment and the getter's return.
                if (_innerNotePrefix == value)
                {
                    return;
                }

                _innerNotePrefix = value;
                OnPropertyChanged(nameof(InnerNotePrefix));
            }
        }

        /// <inheritdoc cref="TextFontSettingsItem.VAlign"/>
        public ApiTextVerticalAlign Alignment
        {
            get
            {
                ChekInnerNotesEnabled();
                return _alignment;
            }
            set
            {
                // Reading needs only InnerPinNotes, but writing also needs AlignText. For example,
                // with InnerPinNotes true and AlignText false, a read returns the copied value
                // while a write throws.
                ChekInnerNotesEnabled();
                CheckAlignEnabled();
                if (_alignment == value)
                {
                    return;
                }

                _alignment = value;
                OnPropertyChanged(nameof(Alignment));
            }
        }

        /// <inheritdoc cref="TextFontSettingsItem.VAlignOffset"/>
        public ApiProp.LengthProperty Offset
        {
            get => new ApiProp.LengthProperty(_offset);
            set
            {
                Common.Validations.ValidateNonNullArguments(() => value);

                // Offset can always be read; only its setter checks AlignText. That check follows
                // the null check, so a null value fails validation before the enabled state is
                // looked at.
                CheckAlignEnabled();
                if (_offset == value.GetValueHolder())
                {
                    return;
                }

                _offset = value.GetValueHolder();
                OnPropertyChanged(nameof(Offset));
            }
        }

        /// <summary>
        /// This guard is shared by the inner-note properties and reads only _innerPinNotes, so
        /// toggling InnerPinNotes enables or disables all of them at once.
        /// </summary>
        private void ChekInnerNotesEnabled()
        {
            if (!_innerPinNotes)
            {
                throw new Exceptions.PropertyIsNotEnabledException("The property is not enabled if InnerPinNotes is false.");
            }
        }

        /// <summary>
        /// This guard is used only by the Alignment and Offset setters and reads only _alignText.
        /// </summary>
        private void CheckAlignEnabled()
        {
            if (!_alignText)
            {
                throw new Exceptions.PropertyIsNotEnabledException("The property setter is not enabled if AlignText is false.");
            }
        }
    }
}
