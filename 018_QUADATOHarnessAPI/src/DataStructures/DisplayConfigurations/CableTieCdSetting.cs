/*
 * Wraps a cable drawing's cable tie settings item as an editable API object. The constructor
 * copies pattern, width, color and the two visibility flags into fields. Each property setter
 * validates its value, returns early if it is unchanged, and otherwise stores it and raises
 * PropertyChanged. ToHpd builds a new item from the current fields. The ShowDrawing and ShowSymbol
 * setters keep at least one of the two flags true. Decorations are delegated to a
 * DecorationController, which ToHpd asks to prepare its set before copying it.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System.Drawing;


namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Represents the cable tie display configuration for a cable drawing.
    /// </summary>
    public class CableTieCdSetting: BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        internal bool _showDrawing;
        internal bool _showSymbol;
        internal ApiLinePattern _linePattern;
        internal ValueHolder _lineThickness;
        internal Color _color;

        /// <summary>
        /// <para>
        /// Indicates whether cable ties are show in the cable drawing.
        /// </para>
        /// </summary>
        public BooleanProperty ShowDrawing
        {
            get => new BooleanProperty(_showDrawing);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if(ShowDrawing == value)
                    return;

                // Turning the drawing off forces the symbol on, so the tie stays visible. For
                // example, with both flags true, setting ShowDrawing to false leaves drawing false
                // and symbol true. Only the ShowDrawing change is announced.
                if(!value)
                    _showSymbol = true;

                _showDrawing = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// <para>
        /// Indicates whether cable tie symbols are show in the cable drawing.
        /// </para>
        /// </summary>
        public BooleanProperty ShowSymbol
        {
            get => new BooleanProperty(_showSymbol);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if(ShowSymbol == value)
                    return;

                _showSymbol = value;
                // Mirror rule: hiding the symbol forces the drawing on, with one notification
                // named ShowSymbol.
                if(!value)
                    _showDrawing = true;

                OnPropertyChanged();
            }
        }

        public DecorationController DecorationController { get; }

        internal CableTieCdSetting(TieSettingItem hpdSetting): base(hpdSetting)
        {
            // This is a cast by underlying value, so the core line pattern enum and ApiLinePattern
            // must number their members alike. ToHpd casts back the same way.
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            _color = hpdSetting.Color.Color;
            _showDrawing = hpdSetting.ShowDrawing;
            _showSymbol = hpdSetting.ShowSymbol;
            // The controller gets a reference to this setting along with the stored decoration
            // set.
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Runs before the initializer reads HpDDecorationSet, so the returned item carries the
            // set this call prepares.
            DecorationController.CreateHpdDecoSet();

            // Builds a new TieSettingItem from the fields rather than editing the item passed to
            // the constructor.
            return new TieSettingItem
            {
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern,
                LineWidth = _lineThickness,
                Color = new FlexColor(_color),
                ShowDrawing = _showDrawing,
                ShowSymbol = _showSymbol,
                DecorationSet = DecorationController.HpDDecorationSet
            };
        }

        /// <summary>
        /// <para>
        /// Specifies the cable tie line type.
        /// </para>
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get => _linePattern;
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                if(_linePattern == value)
                    return;

                _linePattern = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// <para>
        /// Specifies the cable tie line width.
        /// </para>
        /// </summary>
        public LengthProperty LineThickness
        {
            get => new LengthProperty(_lineThickness);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                // GetValueHolder unwraps the LengthProperty. If == reports the held value
                // unchanged, the setter returns without raising the event.
                if(_lineThickness == value.GetValueHolder())
                    return;

                _lineThickness = value.GetValueHolder();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// <para>
        /// Specifies the cable tie line/symbol color.
        /// </para>
        /// </summary>
        public ColorProperty Color
        {
            get => new ColorProperty(_color);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                // Compares the wrapped Color values, so assigning the same color raises no event.
                if(_color == value.Value)
                    return;

                _color = value.Value;
                OnPropertyChanged();
            }
        }
    }
}
