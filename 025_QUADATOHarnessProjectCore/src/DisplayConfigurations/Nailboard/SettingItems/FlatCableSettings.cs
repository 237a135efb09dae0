/*
 * Ribbon-cable settings for the nailboard. They extend ChannelSettings with one flag that controls
 * whether grouped pins are shown, exposed in the property grid and in the API as
 * ShowRibbonGroupedPins.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [ApiClass(ApiName = "RibbonCableNbSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [SerializedClass("flatCable")]
    public class FlatCableSettings : ChannelSettings
    {
        [Serialized("showFlatSuperpins")]
        protected bool _showFlatSuperpins;

        public FlatCableSettings()
        {
            // Data stored under the removed name ShowFlatSuperpins is routed into
            // _showFlatSuperpins by the setter callback, so it ends up in the field serialized as
            // showFlatSuperpins.
            this.AddRemovedField("ShowFlatSuperpins", typeof (bool), value => _showFlatSuperpins = (bool)value, null);
        }

        [ApiProperty(ApiName = "ShowRibbonGroupedPins", PropertyType = "BooleanProperty",
            DocumentationFile = "../../../Documentation/docsDisplayConfig.xml",
            DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/ShowRibbonGroupedPins/*",
            DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
        [Editable(Name = "pgnShowFlatSpins", Description = "pgdShowFlatSpins", Category = "pgcStyleSet")]
        public bool ShowFlatSuperpins
        {
            get { return _showFlatSuperpins; }
            set { _showFlatSuperpins = value; }
        }

        public override void Init()
        {
            base.Init();
            _showFlatSuperpins = false;
        }

        /// <summary>
        /// item must be a FlatCableSettings, because the cast result is used unchecked. The flag is
        /// copied before the base copies the channel settings.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            FlatCableSettings ribcable = item as FlatCableSettings;
            ribcable._showFlatSuperpins = this._showFlatSuperpins;
            return base.CloneMe(ribcable);
        }
    }
}
