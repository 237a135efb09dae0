/*
 * Wraps a core LeadingPartSettings item for leading-part nailsticks that carries only decorations.
 * The DecorationController is built from the core decoration set, and ToHpd returns a new core
 * item holding only the controller's decoration set.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;
using static QUADATO.Harness.API.Common.Extensions;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Settings for nailsticks for leading parts symbols.
    /// </summary>
    public class LeadingPartSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        #region Properties
        /// <inheritdoc cref="IDecorableDisplayConfigSetting.DecorationController"/>
        public DecorationController DecorationController { get; }
        #endregion

        internal LeadingPartSetting(LeadingPartSettings hpdSetting) : base(hpdSetting)
        {
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            // The decoration set is built here first because the initializer reads
            // HpDDecorationSet. Every other member of the new item keeps its default.
            this.DecorationController.CreateHpdDecoSet();
            var hpdSetting = new LeadingPartSettings
            {
                DecorationSet = this.DecorationController.HpDDecorationSet
            };
            return hpdSetting;
        }
    }
}
