/*
 * Wraps a nailboard's cable tie settings as an editable API object. The constructor copies the
 * place flag, line pattern and width into fields. Each property setter validates its value,
 * returns early if it is unchanged, and otherwise stores it and raises PropertyChanged. ToHpd
 * assembles a new CableTieSettings from those fields plus the decoration set, which
 * DecorationController prepares just before it is read.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Represents the basic cable tie display configuration for a nailboard.
    /// </summary>
    public class CableTieNbSetting: BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        internal ApiLinePattern _linePattern;
        internal ValueHolder _lineThickness;
        internal bool _place;

        /// <summary>
        /// <para>
        /// Specifies the decoration for a cable tie symbol.
        /// </para>
        /// </summary>
        public DecorationController DecorationController { get; }

        internal CableTieNbSetting(CableTieSettings hpdSetting): base(hpdSetting)
        {
            _place = hpdSetting.Place;
            // This is a numeric enum cast, so ApiLinePattern and the core pattern enum must share
            // underlying values for the pattern to survive the round trip through ToHpd.
            _linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdSetting.Pattern;
            _lineThickness = hpdSetting.LineWidth;
            // The controller gets a reference to this setting along with the stored decoration
            // set.
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // Must come before the initializer below reads HpDDecorationSet, which copies whatever
            // set this call leaves.
            DecorationController.CreateHpdDecoSet();

            return new CableTieSettings
            {
                Place = _place,
                Pattern = (QUADATO.Harness.MathLib.Styling.LPattern)_linePattern,
                LineWidth = _lineThickness,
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
                // GetValueHolder unwraps the LengthProperty. An equal holder returns early with no
                // event.
                if(_lineThickness == value.GetValueHolder())
                    return;

                _lineThickness = value.GetValueHolder();
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// <para>
        /// Indicates whether cable tie symbols are placeable.
        /// </para>
        /// </summary>
        public BooleanProperty Place
        {
            get => new BooleanProperty(_place);
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                // Compares against a new BooleanProperty from the getter. The assignment below
                // compiles only because BooleanProperty converts implicitly to bool.
                if(Place == value)
                    return;

                _place = value;
                OnPropertyChanged();
            }
        }
    }
}
