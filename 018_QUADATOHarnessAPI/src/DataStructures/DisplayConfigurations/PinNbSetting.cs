using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using HpdData = QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using System.Drawing;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Contains a display visual settings of pin.
    /// </summary>
    /// <remarks>
    /// <ol>
    /// <li>The instances of the class can be created with the help of 
    /// <see cref="Factories.Settings.DisplayConfigurations.UniversalSettingsFactory"/>.</li>
    /// </ol>
    /// </remarks>
    public class PinNbSetting : BaseDisplayConfigurationSetting
    {
        #region Default values
        internal ApiLinePattern _linePattern;
        internal ValueHolder _lineThickness;
        internal Color _color;
        internal ValueHolder _size;
        /// <summary>
        /// DefaultNote gates every pin note option below. While it is true, those options can be
        /// neither read nor written.
        /// </summary>
        internal bool _defaultNote;
        private ApiPinNoteType _pinNoteType;
        private ApiFont _font;
        private bool _showUnits;
        private bool _alignText;
        /// <summary>
        /// The line fields, the wire terminal flag and the DefaultNote flag are never gated, so
        /// they are always reachable.
        /// </summary>
        internal bool _showWireTerminal;
        private bool _pinNotes;
        private bool _innerPinNotes;
        /// <summary>
        /// The inner note options (type, prefix, alignment, offset) also need InnerPinNotes to be
        /// true.
        /// </summary>
        private ApiPinInnerNoteType _innerNoteType;
        private string _innerNotePrefix;
        private ApiTextVerticalAlign _alignment;
        private ValueHolder _offset;
        #endregion

        #region Properties

        /// <summary>
        /// A pattern type of pin lines.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get { return _linePattern; }
            set
            {
                Validations.ValidateNonNullArguments(() => new { value });

                if (_linePattern == value)
                    return;

                _linePattern = value;

                OnPropertyChanged(nameof(LinePattern));
            }
        }

        /// <summary>
        /// The line thickness of pin lines.
        /// </summary>
        public LengthProperty LineThickness
        {
            get { return new LengthProperty(_lineThickness); }
            set
            {
                Validations.ValidateNonNullArguments(() => new { value });

                if (_lineThickness == value.GetValueHolder())
                    return;

                _lineThickness = value.GetValueHolder();

                OnPropertyChanged(nameof(LineThickness));
            }
        }

        /// <summary>
        /// The color of pin lines.
        /// </summary>
        public ColorProperty Color
        {
            get { return new ColorProperty(_color); }
            set
            {
                Validations.ValidateNonNullArguments(() => new { value });

                if (_color == (Color)value.Value)
                    return;

                _color = (Color)value.Value;

                OnPropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// The size of pin lines.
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

        /// <summary>
        /// A flag indicating whether to use the default pin note or not.
        /// </summary>
        public BooleanProperty DefaultNote
        {
            get { return new BooleanProperty(_defaultNote); }
            set
            {
                Validations.ValidateNonNullArguments(() => new { value });

                // BooleanProperty is compared with and assigned to a bool, which relies on its
                // conversion to bool.
                if (_defaultNote == value)
                    return;

                _defaultNote = value;

                OnPropertyChanged(nameof(DefaultNote));
            }
        }

        /// <summary>
        /// The flag indicating whether to show wire terminal or not.
        /// </summary>
        public BooleanProperty ShowWireTerminal
        {
            get { return new BooleanProperty(_showWireTerminal); }
            set
            {
                Validations.ValidateNonNullArguments(() => new { value });

                if (_showWireTerminal == value)
                    return;

                _showWireTerminal = value;

                OnPropertyChanged(nameof(ShowWireTerminal));
            }
        }

        /// <summary>
        /// A pin note type. 
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="DefaultNote"/> is true.</exception>
        public ApiPinNoteType PinNoteType
        {
            get
            {
                // The getter checks too, so even reading a note option throws
                // PropertyIsNotEnabledException while DefaultNote is true.
                ChekNoteEnabled();

                return _pinNoteType;
            }
            set
            {
                // The enable check runs before argument validation. A disabled option therefore
                // reports that it is disabled, even when the value is null.
                ChekNoteEnabled();

                Validations.ValidateNonNullArguments(() => new { value });

                if (_pinNoteType == value)
                    return;

                _pinNoteType = value;

                OnPropertyChanged(nameof(PinNoteType));
            }
        }

        private void OnFontPropertyChanged(object sender, System.EventArgs arg)
        {
            Font = sender as ApiFont;
            OnPropertyChanged(nameof(Font));
        }

        /// <summary>
        /// The font for pin note.
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="DefaultNote"/> is true.</exception>
        public ApiFont Font
        {
            get
            {
                ChekNoteEnabled();

                // Returns the stored font instance itself rather than a copy, so edits made on it
                // act on this setting.
                var apiFont = _font;

                // The handler turns a change made inside the font into a Font change notification
                // on this setting. It is detached before it is attached, so the font holds it once.
                apiFont.PropertyChanged -= OnFontPropertyChanged;
                apiFont.PropertyChanged += OnFontPropertyChanged;

                return apiFont;
            }
            set
            {
                ChekNoteEnabled();

                Validations.ValidateNonNullArguments(() => new { value });

                if (_font == value)
                    return;

                _font = value;

                OnPropertyChanged(nameof(Font));
            }
        }

        /// <summary>
        /// A flag indicating whether the units to show or not.
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="DefaultNote"/> is true.</exception>
        public BooleanProperty ShowUnits
        {
            get
            {
                ChekNoteEnabled();

                return new BooleanProperty(_showUnits);
            }
            set
            {
                ChekNoteEnabled();

                Validations.ValidateNonNullArguments(() => new { value });

                if (_showUnits == value)
                    return;

                _showUnits = value;

                OnPropertyChanged(nameof(ShowUnits));
            }
        }

        /// <summary>
        /// A flag indicating whether the notes are aligning or not.
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="DefaultNote"/> is true.</exception>
        public BooleanProperty AlignText
        {
            get
            {
                ChekNoteEnabled();

                return new BooleanProperty(_alignText);
            }
            set
            {
                ChekNoteEnabled();

                Validations.ValidateNonNullArguments(() => new { value });

                if (_alignText == value)
                    return;

                _alignText = value;

                OnPropertyChanged(nameof(AlignText));
            }
        }

        /// <summary>
        /// A flag indicating whether pin notes will show underneath the fan lines or not.
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="DefaultNote"/> is true.</exception>
        public BooleanProperty PinNotes
        {
            get
            {
                ChekNoteEnabled();

                return new BooleanProperty(_pinNotes);
            }
            set
            {
                ChekNoteEnabled();

                Validations.ValidateNonNullArguments(() => new { value });

                if (_pinNotes == value)
                    return;

                _pinNotes = value;

                OnPropertyChanged(nameof(PinNotes));
            }
        }

        /// <summary>
        /// A flag indicating whether to additionally show inner pin notes or not.
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="DefaultNote"/> is true.</exception>
        public BooleanProperty InnerPinNotes
        {
            get
            {
                ChekNoteEnabled();

                return new BooleanProperty(_innerPinNotes);
            }
            set
            {
                ChekNoteEnabled();

                Validations.ValidateNonNullArguments(() => new { value });

                if (_innerPinNotes == value)
                    return;

                _innerPinNotes = value;

                OnPropertyChanged(nameof(InnerPinNotes));
            }
        }

        /// <summary>
        /// A inner note type.
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="DefaultNote"/> is true.</exception>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="InnerPinNotes"/> is false.</exception>
        public ApiPinInnerNoteType InnerNoteType
        {
            get
            {
                // Checks run in a fixed order. The DefaultNote check runs first, so its message
                // wins when both conditions fail.
                ChekNoteEnabled();
                ChekInnerNotesEnabled();

                return _innerNoteType;
            }
            set
            {
                ChekNoteEnabled();
                ChekInnerNotesEnabled();

                Validations.ValidateNonNullArguments(() => new { value });

                if (_innerNoteType == value)
                    return;

                _innerNoteType = value;

                OnPropertyChanged(nameof(InnerNoteType));
            }
        }

        /// <summary>
        /// The inner note prefix.
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="DefaultNote"/> is true.</exception>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="InnerPinNotes"/> is false.</exception>
        public TextProperty InnerNotePrefix
        {
            get
            {
                ChekNoteEnabled();
                ChekInnerNotesEnabled();

                // The stored string is returned as a TextProperty through conversion; the setter
                // stores it back as a string.
                return _innerNotePrefix;
            }
            set
            {
                ChekNoteEnabled();
                ChekInnerNotesEnabled();

                Validations.ValidateNonNullArguments(() => new { value });

                if (_innerNotePrefix == value)
                    return;

                _innerNotePrefix = value;

                OnPropertyChanged(nameof(InnerNotePrefix));
            }
        }

        /// <summary>
        /// A vertical alignment of inner pin notes.
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="DefaultNote"/> is true.</exception>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="InnerPinNotes"/> is false.</exception>
        public ApiTextVerticalAlign Alignment
        {
            get
            {
                ChekNoteEnabled();
                ChekInnerNotesEnabled();

                return _alignment;
            }
            set
            {
                ChekNoteEnabled();
                ChekInnerNotesEnabled();
                // Only the setter needs AlignText; the getter still works while AlignText is
                // false.
                CheckAlignEnabled();

                if (_alignment == value)
                    return;

                _alignment = value;

                OnPropertyChanged(nameof(Alignment));

            }
        }

        /// <summary>
        /// The Offset of the text relatively its alignment.
        /// </summary>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="DefaultNote"/> is true.</exception>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property is not enabled if <see cref="InnerPinNotes"/> is false.</exception>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">The property setter is not enabled if <see cref="AlignText"/> is false.</exception>
        public LengthProperty Offset
        {
            get
            {
                ChekNoteEnabled();
                ChekInnerNotesEnabled();

                return new LengthProperty(_offset);
            }
            set
            {
                // Here null is checked before the enable checks, so a null value reports an
                // argument error even when the option is disabled.
                Validations.ValidateNonNullArguments(() => new { value });

                ChekNoteEnabled();
                ChekInnerNotesEnabled();
                // As with Alignment, AlignText gates only writing the offset, not reading it.
                CheckAlignEnabled();

                if (_offset == value.GetValueHolder())
                    return;

                _offset = value.GetValueHolder();

                OnPropertyChanged(nameof(Offset));
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Every note field is read whatever the current enable flags are. This keeps hidden
        /// values, so they come back when the option is enabled again.
        /// </summary>
        internal PinNbSetting(HpdData.FanOutPinSettings hpdSetting)
            : base(hpdSetting)
        {
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;

            _color = hpdSetting.Color.Color;

            _size = hpdSetting.Size;

            _showWireTerminal = hpdSetting.ShowWireTerminal;

            _defaultNote = hpdSetting.NoteUseDefault;
            _pinNoteType = (QUADATO.Harness.API.Common.Enums.ApiPinNoteType)hpdSetting.NoteType;
            // The stored font is wrapped in an ApiFont once, here; later reads of Font return this
            // same instance.
            _font = new ApiFont(hpdSetting.NoteFont);
            _showUnits = hpdSetting.NoteShowUnits;
            _alignText = hpdSetting.NoteAlignText;
            _pinNotes = hpdSetting.PinNotes;
            _innerPinNotes = hpdSetting.InnerPinNotes;
            _innerNoteType = (QUADATO.Harness.API.Common.Enums.ApiPinInnerNoteType)hpdSetting.InnerNoteType;
            _innerNotePrefix = hpdSetting.InnerNotePrefix;
            // The vertical alignment is kept as the API enum and mapped back in ToHpd, so each
            // direction uses its own mapping.
            _alignment = ApiEnumMapping.MapVerticalAlignToApi(hpdSetting.VAlign);
            _offset = hpdSetting.VAlignOffset;
        }

        #endregion

        /// <summary>
        /// Writes every field, including options that are currently disabled. Hidden values
        /// therefore survive a round trip through the stored settings.
        /// </summary>
        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            var setting = new HpdData.FanOutPinSettings
            {
                Color = new FlexColor(_color),

                Size = _size,

                LineWidth = _lineThickness,

                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern,

                ShowWireTerminal = _showWireTerminal,

                NoteUseDefault = _defaultNote,
                NoteType = (QUADATO.Harness.ProjectCore.FanOutPinNote)_pinNoteType,
                NoteFont = _font.ToHpd(),
                NoteShowUnits = _showUnits,
                NoteAlignText = _alignText,
                PinNotes = _pinNotes,
                InnerPinNotes = _innerPinNotes,
                InnerNoteType = (QUADATO.Harness.ProjectCore.FanOutInnerPinNote)_innerNoteType,
                InnerNotePrefix = _innerNotePrefix,
                VAlign = ApiEnumMapping.MapVerticalAlignToHpd(_alignment),
                VAlignOffset = _offset,
            };

            return setting;
        }

        /// <summary>
        /// Guards each pin note option. Accessing one while DefaultNote is true throws
        /// PropertyIsNotEnabledException.
        /// </summary>
        private void ChekNoteEnabled()
        {
            if (_defaultNote)
                throw new PropertyIsNotEnabledException($"The property is not enabled if {nameof(DefaultNote)} is true.", null);
        }

        /// <summary>
        /// Guards the inner note options. They need InnerPinNotes to be true, on top of DefaultNote
        /// being false.
        /// </summary>
        private void ChekInnerNotesEnabled()
        {
            if (!_innerPinNotes)
                throw new PropertyIsNotEnabledException($"The property is not enabled if {nameof(InnerPinNotes)} is false.", null);
        }

        /// <summary>
        /// Guards only the Alignment and Offset setters, which need AlignText to be true.
        /// </summary>
        private void CheckAlignEnabled()
        {
            if (!_alignText)
                throw new PropertyIsNotEnabledException($"The property setter is not enabled if {nameof(AlignText)} is false.", null);
        }

    }
}
