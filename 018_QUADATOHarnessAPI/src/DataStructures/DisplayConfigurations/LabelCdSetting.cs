/*
 * Turns cable drawing setting items into editable API objects for labels, pin marks, wires and the
 * drawing notes table. Each constructor copies the core item's values into internal fields. Each
 * property setter validates its value, returns early when nothing changed and otherwise raises
 * OnPropertyChanged. ToHpd builds a fresh core item from the fields. The classes that also
 * implement IDecorableDisplayConfigSetting keep a DecorationController built from the item's
 * decoration set, and ask it to rebuild that set before ToHpd reads it.
 */
using System.Drawing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using Color = System.Drawing.Color;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    #region CD Settings
    /// <summary>
    /// Разметки
    /// </summary>
    public class LabelCdSetting : BaseDisplayConfigurationSetting,IDecorableDisplayConfigSetting
    {
        /// <summary>
        /// Held as the API enum. The constructor and ToHpd convert to and from the core pattern
        /// enum by plain enum casts, so the two enums are matched by underlying number, not by
        /// member name.
        /// </summary>
        internal ApiLinePattern _linePattern;

        ///<summary>
        ///Тип линии
        ///</summary>
        public ApiLinePattern LinePattern
        {
            get => _linePattern;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // Assigning the pattern already stored returns here, so listeners hear only of
                // real changes.
                if (_linePattern == value) return;
                _linePattern = value;
                OnPropertyChanged(nameof(LinePattern));
            }
        }

        /// <summary>
        /// Holds the item's LineWidth holder as it comes. ToHpd assigns it back with no unit
        /// conversion in between.
        /// </summary>
        internal ValueHolder _lineThickness;
        ///<summary>
        ///Толщина линии выноски
        ///</summary>
        public LengthProperty LineThickness
        {
            // Each read builds a new LengthProperty around the stored holder rather than caching
            // one wrapper.
            get => new LengthProperty(_lineThickness);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // Equality is judged on the ValueHolder returned by GetValueHolder, not on the
                // wrapper. A new LengthProperty around a holder that compares equal raises no
                // change.
                if (_lineThickness == value.GetValueHolder()) return;
                _lineThickness = value.GetValueHolder();
                OnPropertyChanged(nameof(LineThickness));
            }
        }

        internal Color _color;
        ///<summary>
        ///Цвет
        ///</summary>
        public ColorProperty Color
        {
            get => new ColorProperty(_color);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // System.Drawing.Color equality also compares the color's name and known-color
                // state, not only ARGB. Color.Red and Color.FromArgb(255, 255, 0, 0) therefore
                // count as different and trigger a notification.
                if (_color == (System.Drawing.Color) value.Value) return;
                _color = (System.Drawing.Color) value.Value;
                OnPropertyChanged(nameof(Color));
            }
        }

        internal ValueHolder _height;
        ///<summary>
        ///Высота текста
        ///</summary>
        public LengthProperty Height
        {
            get => new LengthProperty(_height);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_height == value.GetValueHolder()) return;
                _height = value.GetValueHolder();
                OnPropertyChanged(nameof(Height));
            }
        }

        internal bool _showDrawing;
        ///<summary>
        ///Отображение выноски
        ///</summary>
        public BooleanProperty ShowDrawing
        {
            get => new BooleanProperty(_showDrawing);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_showDrawing == value) return;
                // Turning the leader drawing off forces the symbols on, so no call to these
                // setters leaves both flags false. Example: drawing true and symbol false, then
                // ShowDrawing = false gives drawing false and symbol true. Turning the drawing on
                // leaves ShowSymbol as it was.
                if (!value) _showSymbol = true;
                _showDrawing = value;
                OnPropertyChanged(nameof(ShowDrawing));
            }
        }

        
        internal bool _showSymbol;
        ///<summary>
        ///Отображение символов
        ///</summary>
        public BooleanProperty ShowSymbol
        {
            get => new BooleanProperty(_showSymbol);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_showSymbol == value) return;
                _showSymbol = value;
                // Mirror of the ShowDrawing rule: hiding the symbols forces the leader drawing
                // back on. Neither line reads the other flag, so the order of the two writes does
                // not change the result.
                if (!value) _showDrawing = true;
                OnPropertyChanged(nameof(ShowSymbol));
            }
        }
        /// <inheritdoc />
        public DecorationController DecorationController { get; }
        
        /// <summary>
        /// Flags are copied as stored, so the ShowDrawing/ShowSymbol rule is applied only by the
        /// setters, not here. The DecorationController receives the item's decoration set and this
        /// setting as its owner.
        /// </summary>
        internal LabelCdSetting(LabelSettingItem hpdSetting) : base(hpdSetting)
        {
            _linePattern = (ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            // Only the System.Drawing.Color inside the item's color object is kept. ToHpd wraps it
            // in a new FlexColor.
            _color = hpdSetting.Color.Color;
            _height = hpdSetting.Height;
            _showDrawing = hpdSetting.ShowDrawing;
            _showSymbol = hpdSetting.ShowSymbol;
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        /// <summary>
        /// Creates a new LabelSettingItem from the fields instead of editing the item passed to the
        /// constructor.
        /// </summary>
        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Called before the initializer, which then reads
            // DecorationController.HpDDecorationSet, so this call must stay ahead of the return.
            DecorationController.CreateHpdDecoSet();
            return new LabelSettingItem
            {
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern,
                LineWidth = _lineThickness,
                Color = new Harness.MathLib.Styling.FlexColor(_color),
                Height = _height,
                ShowDrawing = _showDrawing,
                ShowSymbol = _showSymbol,
                DecorationSet = DecorationController.HpDDecorationSet
            };
        }
    }

    /// <summary>
    /// Отметки соединительных компонентов
    /// </summary>
    public class PinCdSetting : BaseDisplayConfigurationSetting
    {
        internal ApiLinePattern _linePattern;

        ///<summary>
        ///Тип линии
        ///</summary>
        public ApiLinePattern LinePattern
        {
            get => _linePattern;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_linePattern == value) return;
                _linePattern = value;
                OnPropertyChanged(nameof(LinePattern));
            }
        }

        internal ValueHolder _lineThickness;
        ///<summary>
        ///Ширина линии
        ///</summary>
        public LengthProperty LineThickness
        {
            get => new LengthProperty(_lineThickness);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_lineThickness == value.GetValueHolder()) return;
                _lineThickness = value.GetValueHolder();
                OnPropertyChanged(nameof(LineThickness));
            }
        }

        internal Color _color;
        ///<summary>
        ///Цвет
        ///</summary>
        public ColorProperty Color
        {
            get => new ColorProperty(_color);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_color == (System.Drawing.Color) value.Value) return;
                _color = (System.Drawing.Color) value.Value;
                OnPropertyChanged(nameof(Color));
            }
        }
        
        /// <summary>
        /// Pattern, thickness and color behave as in LabelCdSetting. This class keeps no
        /// decorations, so its ToHpd has no decoration step.
        /// </summary>
        internal ValueHolder _size;
        ///<summary>
        ///Высота отметки
        ///</summary>
        public LengthProperty Size
        {
            get => new LengthProperty(_size);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_size == value.GetValueHolder()) return;
                _size = value.GetValueHolder();
                OnPropertyChanged(nameof(Size));
            }
        }
        
        internal PinCdSetting(PinSettingsItem hpdSetting) : base(hpdSetting)
        {
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            _color = hpdSetting.Color.Color;
            _size = hpdSetting.Size;
        }

        /// <summary>
        /// Each of the four fields goes back to the item member it was read from in the
        /// constructor, despite the different order in the initializer.
        /// </summary>
        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            return new PinSettingsItem
            {
                Color = new Harness.MathLib.Styling.FlexColor(_color),
                Size = _size,
                LineWidth = _lineThickness,
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern
            };
        }
    }

    /// <summary>
    /// Отображение проводов в CD
    /// </summary>
    public class WireCdSetting : BaseDisplayConfigurationSetting
    {
        internal ValueHolder _lineThickness;

        ///<summary>
        ///Ширина линии
        ///</summary>
        public LengthProperty LineThickness
        {
            get => new LengthProperty(_lineThickness);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_lineThickness == value.GetValueHolder()) return;
                _lineThickness = value.GetValueHolder();
                OnPropertyChanged(nameof(LineThickness));
            }
        }

        /// <summary>
        /// Only the line width travels: it is read from LineWidth_VH here and written back to the
        /// same member in ToHpd.
        /// </summary>
        internal WireCdSetting(WireSettings hpdSetting) : base(hpdSetting)
        {
            _lineThickness = hpdSetting.LineWidth_VH;
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            return new WireSettings
            {
                LineWidth_VH = this._lineThickness
            };
        }
    }

    /// <summary>
    /// Таблица примечаний
    /// </summary>
    public class DrawingNotesTableSetting : BaseDisplayConfigurationSetting,IDecorableDisplayConfigSetting
    {
        internal bool _showNumbers;

        ///<summary>
        ///Отображение номеров
        ///</summary>
        public BooleanProperty ShowNumbers
        {
            get => new BooleanProperty(_showNumbers);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_showNumbers == value) return;
                _showNumbers = value;
                OnPropertyChanged(nameof(ShowNumbers));
            }
        }

        internal ApiFont _font;

        /// <summary>
        /// Runs when the stored font reports an edit. Assigning the sender to Font meets the
        /// ReferenceEquals check and returns early because it is the same instance. The explicit
        /// OnPropertyChanged call below is what actually reports the edit.
        /// </summary>
        private void OnFontPropertyChanged(object sender, System.EventArgs arg)
        {
            Font = sender as ApiFont;
            OnPropertyChanged(nameof(Font));
        }

        ///<summary>
        ///Шрифт
        ///</summary>
        public ApiFont Font
        {
            get
            {
                // The getter hands out the stored instance itself, not a copy, and attaches a
                // handler once per stored font. Edits made through the returned font are pushed back
                // through the setter and reported as a Font change.
                var apiFont = _font;
                apiFont.PropertyChanged -= OnFontPropertyChanged;
                apiFont.PropertyChanged += OnFontPropertyChanged;
                return apiFont;
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // Identity check, not value equality: a different ApiFont instance with identical
                // settings still counts as a change and replaces the stored one.
                if (ReferenceEquals(_font, value)) return;
                _font = value;
                OnPropertyChanged(nameof(Font));
            }
        }

        internal bool _showBorder;
        ///<summary>
        ///Отображение границы таблицы
        ///</summary>
        public BooleanProperty ShowBorder
        {
            get => new BooleanProperty(_showBorder);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_showBorder == value) return;
                _showBorder = value;
                OnPropertyChanged(nameof(ShowBorder));
            }
        }
        /// <inheritdoc />
        public DecorationController DecorationController { get; }

        /// <summary>
        /// The core FontUI is wrapped in a new ApiFont. BorderVisibility feeds ShowBorder.
        /// </summary>
        internal DrawingNotesTableSetting(NotesTableSettings hpdSetting) : base(hpdSetting)
        {
            _showNumbers = hpdSetting.ShowNumbers;
            _showBorder = hpdSetting.BorderVisibility;
            _font = new ApiFont(hpdSetting.FontUI);
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Must run before the initializer reads HpDDecorationSet.
            DecorationController.CreateHpdDecoSet();
            // FontUI is read through the Font getter, which attaches the change handler to the
            // stored font if it is not attached yet.
            return new NotesTableSettings
            {
                ShowNumbers = _showNumbers,
                BorderVisibility = _showBorder,
                FontUI = Font.ToHpd(),
                DecorationSet = DecorationController.HpDDecorationSet
            };
        }
    }
    #endregion
}
