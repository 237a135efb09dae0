/*
 * Menu item settings read from a wrapped configuration object: action name, file path and
 * parameter, visibility, description and status bar texts, picture file and item options. The two
 * Localized properties pass the raw text through GetLocalizedString on each access.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    [IoCRegister(typeof(IHpDMenuItem), LifeDefinition.Transient)]
    public class HpDMenuItem : BaseEpisConfig, IHpDMenuItem
    {
        #region Constructors

        public HpDMenuItem(EPISInfo episInfo, object cfgObject)
           : base(episInfo, cfgObject)
        {
        }

        #endregion

        #region IHpDMenuItem

        public string ActionName => GetProperty("ActionName");

        public string ActionFilePath => GetProperty("ActionFilePath");

        public string ActionParameter => GetProperty("ActionParameter",false);

        public bool Visible => GetProperty<bool>("Visible");

        public string ActionDescription => GetProperty("ActionDescription");

        public string ActionDescriptionLocalized => GetLocalizedString(ActionDescription);

        public string StatusBarText => GetProperty("StatusBarText");

        public string StatusBarTextLocalized => GetLocalizedString(StatusBarText);

        public string PictureFile => GetProperty(nameof(PictureFile));

        /// <summary>
        /// Builds a new HpdMenuItemOptions from the "ItemOptions" string on every access, so the
        /// string is parsed again each time.
        /// </summary>
        public IHpdMenuItemOptions ItemOptions => GetMenuItemOptions();

        private IHpdMenuItemOptions GetMenuItemOptions()
        {
            var itemOption = GetProperty(nameof(ItemOptions));
            return new HpdMenuItemOptions(itemOption);
        }
        #endregion
    }
}
