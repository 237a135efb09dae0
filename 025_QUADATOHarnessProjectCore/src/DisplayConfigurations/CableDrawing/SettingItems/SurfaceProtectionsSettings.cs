/*
 * Holds two persisted flags that say whether color is applied to surface protections and to
 * bundles, both exposed to the API and the settings editor. Init turns the first on and the second
 * off. CloneMe writes both flags into an existing item of this type and hands that same item back.
 */
using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [CodeGenAttributes.ApiClass(ApiName = "OrganizerCdSetting", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
    [SerializedClass("cdSurfaceProtectionsSettings")]
    public class SurfaceProtectionsSettings : DisplayConfigurationSettingsItem
    {
        /// <summary>
        /// The serialized key matches the public property name, not the API name
        /// ApplyColorToSurfaceProtections.
        /// </summary>
        [SerializedAttribute(@"applyColorToSurfaceProtection")]
        protected bool _applyColorToSurfaceProtection;

        /// <summary>
        /// The key applyColorToBundles, not the field name, is what ends up in saved data.
        /// </summary>
        [SerializedAttribute(@"applyColorToBundles")]
        protected bool _applyColorForBundles;

        [CodeGenAttributes.ApiProperty(ApiName = "ApplyColorToSurfaceProtections", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/ApplyColorToSurfaceProtections/*", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
        [Settings(Name = "pgnApplyColorToSurfaceProtection", Description = "pgdApplyColorToSurfaceProtection", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.NONE)]
        public bool ApplyColorToSurfaceProtection
        {
            get { return _applyColorToSurfaceProtection; }
            set { _applyColorToSurfaceProtection = value; }
        }

        [CodeGenAttributes.ApiProperty(ApiName = "ApplyColorToBundles", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/ApplyColorToBundles/*", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
        [Settings(Name = "pgnApplyColorToBundles", Description = "pgdApplyColorToBundles", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.NONE)]
        public bool ApplyColorForBundles
        {
            get { return _applyColorForBundles; }
            set { _applyColorForBundles = value; }
        }

        public override void Init()
        {
            // Defaults for new items: surface protections are colored, bundles are not.
            _applyColorToSurfaceProtection = true;
            _applyColorForBundles = false;
        }

        /// <summary>
        /// item must be a non-null SurfaceProtectionsSettings; both flags are set on it and no new
        /// object is created.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            (item as SurfaceProtectionsSettings).ApplyColorForBundles = ApplyColorForBundles;
            (item as SurfaceProtectionsSettings).ApplyColorToSurfaceProtection = ApplyColorToSurfaceProtection;
            // Returns the argument itself, so callers get back the object they passed in.
            return (item as SurfaceProtectionsSettings);
        }
    }
}
