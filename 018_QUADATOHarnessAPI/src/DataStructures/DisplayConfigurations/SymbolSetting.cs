/*
 * Wraps the generic symbol setting item, which at this level carries only decorations. A
 * DecorationController owned by this setting is built from the item's decoration set. ToHpd has it
 * rebuild that set before a new item is made from HpDDecorationSet.
 */
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Основные символы
    /// </summary>
    public class SymbolSetting : BaseDisplayConfigurationSetting, IDecorableDisplayConfigSetting
    {
        /// <inheritdoc />
        public DecorationController DecorationController { get; }
        
        internal SymbolSetting(GenericSymbolSettings hpdSetting) : base(hpdSetting)
        {
            DecorationController = new DecorationController(hpdSetting.DecorationSet, this);
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            DecorationController.CreateHpdDecoSet();
            return new GenericSymbolSettings
            {
                DecorationSet = DecorationController.HpDDecorationSet
            };
        }
    }
}
