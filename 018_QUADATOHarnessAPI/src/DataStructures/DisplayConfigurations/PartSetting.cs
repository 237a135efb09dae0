/*
 * Wraps the library part symbol setting item, which at this level carries only decorations. The
 * constructor hands the item's decoration set to a DecorationController owned by this setting.
 * ToHpd lets the controller rebuild the set before making a new item from HpDDecorationSet.
 */
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Символ из библиотеки
    /// </summary>
    public class PartSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        /// <inheritdoc />
        public DecorationController DecorationController { get; }
        
        internal PartSetting(PartSymbolSettings hpdSetting) : base(hpdSetting)
        {
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            DecorationController.CreateHpdDecoSet();
            return new PartSymbolSettings
            {
                DecorationSet = DecorationController.HpDDecorationSet
            };
        }
    }
}
