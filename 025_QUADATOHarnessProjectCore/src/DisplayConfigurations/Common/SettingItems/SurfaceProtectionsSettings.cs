/*
 * Holds three flags for applying color to surface protections, bundles and cables. Init turns the
 * first on and the other two off, and CloneMe copies all three into an instance of the same type.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems
{
    [SerializedClass("surfaceProtectionsSettings")]
    public class SurfaceProtectionsSettings : DisplayConfigurationSettingsItem
    {
        [Serialized("applyColorToSurfaceProtection")]
        protected bool _applyColorToSurfaceProtection;
        /// <summary>
        /// The persisted keys read "applyColorTo…" while the matching properties use "For"; the
        /// keys, not the property names, must match saved data.
        /// </summary>
        [Serialized("applyColorToBundles")]
        protected bool _applyColorForBundles;
        [Serialized("applyColorToCables")]
        protected bool _applyColorrForCables;

        [Settings(Name = "pgnApplyColorToSurfaceProtection", Description = "pgdApplyColorToSurfaceProtection", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.COLOR)]
        public bool ApplyColorToSurfaceProtection
        {
            get { return _applyColorToSurfaceProtection; }
            set { _applyColorToSurfaceProtection = value; }
        }

        [Settings(Name = "pgnApplyColorToBundles", Description = "pgdApplyColorToBundles", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.COLOR)]
        public bool ApplyColorForBundles
        {
            get { return _applyColorForBundles; }
            set { _applyColorForBundles = value; }
        }

        [Settings(Name = "pgnApplyColorToCables", Description = "pgdApplyColorToCables", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.COLOR)]
        public bool ApplyColorrForCables
        {
            get { return _applyColorrForCables; }
            set { _applyColorrForCables = value; }
        }

        /// <summary>
        /// Runs from the base constructor, so a new instance starts with only the
        /// surface-protection flag set.
        /// </summary>
        public override void Init()
        {
            ApplyColorToSurfaceProtection = true;
            ApplyColorForBundles = false;
            ApplyColorrForCables = false;
        }

        /// <summary>
        /// item must be a SurfaceProtectionsSettings; otherwise each as-cast yields null and the
        /// first assignment throws. The same object is returned, so the result and item refer to
        /// one instance.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            (item as SurfaceProtectionsSettings).ApplyColorForBundles = ApplyColorForBundles;
            (item as SurfaceProtectionsSettings).ApplyColorToSurfaceProtection = ApplyColorToSurfaceProtection;
            (item as SurfaceProtectionsSettings).ApplyColorrForCables = ApplyColorrForCables;
            return item as SurfaceProtectionsSettings;
        }

    }
}
