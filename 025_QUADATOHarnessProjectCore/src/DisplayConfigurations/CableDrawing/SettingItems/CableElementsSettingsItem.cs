/*
 * Holds one persisted flag for whether color is applied to cable elements, exposed to the API and
 * the settings editor; Init turns it on and CloneMe copies it onto an existing item.
 */
using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [SerializedClass("cdCableElements")]
    [CodeGenAttributes.ApiClass(ApiName = "CableSubPartsCdSetting", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
    public class CableElementsSettingsItem : DisplayConfigurationSettingsItem
    {
        /// <summary>
        /// Stored under applyColorToCableElements, a key that differs from the field name.
        /// </summary>
        [SerializedAttribute(@"applyColorToCableElements")]
        protected bool _applyColorForCables;

        [CodeGenAttributes.ApiProperty(ApiName = "ApplyColorToCables", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/ApplyColorToCables/*", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
        [Settings(Name = "pgnApplyColorToCables", Description = "pgdApplyColorToCables", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.NONE)]
        public bool ApplyColorForCables
        {
            get { return _applyColorForCables; }
            set { _applyColorForCables = value; }
        }

        public override void Init()
        {
            // Default for new items: color is applied.
            _applyColorForCables = true;
        }

        /// <summary>
        /// item must be a non-null CableElementsSettingsItem; the flag is written into that object
        /// and the same instance comes back, no new one is made.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            (item as CableElementsSettingsItem).ApplyColorForCables = ApplyColorForCables;
            return (item as CableElementsSettingsItem);
        }
    }
}
