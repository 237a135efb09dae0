/*
 * Wire setting item, published as WireCdSetting, that holds one serialized line width as a
 * ValueHolder. The constructor calls Init to set the default width of 0.00025 in the default
 * length unit.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [SerializedClass("wiresettingsitem"), ApiClass("WireCdSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
    public class WireSettings : DisplayConfigurationSettingsItem
    {
        #region FIELDS
        [Serialized("lwidth")]
        protected ValueHolder _lineWidth;

        #region PROPERTIES
        [ApiProperty("LineThickness", PropertyType = "LengthProperty")]
        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder LineWidth_VH
        {
            get { return _lineWidth; }
            // Stored as given, with no null or range check.
            set { _lineWidth = value; }
        }

        #endregion

        #endregion

        #region CONSTRUCTORS
        public WireSettings() : base()
        {
            Init();
        }
        #endregion

        #region EXTERNAL METHODS

        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            // Ignores the passed item and returns a new WireSettings. Its constructor first sets
            // the default width, and the initializer then replaces it with a clone of this width,
            // so the copy shares no ValueHolder with the source.
            return new WireSettings() { LineWidth_VH = LineWidth_VH.Clone() };
        }

        public override void Init()
        {
            // The unit comes from Settings.GetUnits() at the time Init runs, so the same 0.00025
            // can land in different units.
            _lineWidth = new ValueHolder(0.00025f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
        }
        #endregion
    }
}
