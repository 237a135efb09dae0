/*
 * Nailboard harness settings with a single flag, published in the API as RetainPositions. The flag
 * is serialized as updateSubharnessPositions and defaults to false.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [SerializedClass("harnessSettings")]
    [ApiClass(ApiName = "WireHarnessNbSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    public class HarnessSettings : DisplayConfigurationSettingsItem
    {
        [Serialized("updateSubharnessPositions")]
        protected bool _updateSubharnessPositions;

        public HarnessSettings()
        {
        }

        [ApiProperty(ApiName = "RetainPositions", PropertyType = "BooleanProperty",
            DocumentationFile = "../../../Documentation/docsDisplayConfig.xml",
            DocumentationPath = "docs/members[@name=\"WireHarnessNbSetting\"]/RetainPositions/*",
            DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
        [Editable(Name = "pgnSubHrnsPos", Description = "pgdSubHrnsPos", Category = "pgcStyleSet")]
        public bool UpdateSubharnessPositions
        {
            get { return _updateSubharnessPositions; }
            set
            {
                _updateSubharnessPositions = value;
            }
        }

        /// <summary>
        /// Init sets only this flag to false; base.Init is not called here.
        /// </summary>
        public override void Init()
        {
            _updateSubharnessPositions = false;
        }

        /// <summary>
        /// Copies the flag through the property into item and returns item itself. base.CloneMe is
        /// not called, so this method copies only the flag. An item of another type makes the
        /// as-cast null, and the assignment then throws NullReferenceException.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            (item as HarnessSettings).UpdateSubharnessPositions = _updateSubharnessPositions;
            return (item as HarnessSettings);
        }
    }
}
