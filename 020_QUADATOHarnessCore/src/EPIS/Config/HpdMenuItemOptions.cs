/*
 * Parses a menu item option string of semicolon-separated key:value pairs into ApplicationType;
 * only the App key is used.
 */
using System;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.Core.EPIS.Config
{
    public class HpdMenuItemOptions : IHpdMenuItemOptions
    {
        public AppType ApplicationType { get; }

        public HpdMenuItemOptions(string itemOption)
        {
            // When IsNullOrEmpty reports the string empty, the constructor returns early and
            // ApplicationType keeps its default.
            if (itemOption.IsNullOrEmpty())
            {
                return;
            }

            var items = itemOption.Split(';');
            foreach (var item in items)
            {
                // For example, " App : x;Other:y" yields the key "App" with "x" parsed
                // case-insensitively into AppType. Parts after a second colon are ignored, pairs
                // without a colon are skipped, an unknown value leaves the property unchanged, and
                // a later valid App overrides an earlier one.
                var cfg = item.Split(':');
                if (cfg.Length >= 2)
                {
                    var cfgString = cfg[0].Trim();
                    var cfgValue = cfg[1].Trim();

                    if (cfgString.Equals("App"))
                    {
                        if (Enum.TryParse(cfgValue, true, out AppType parserdType)) ApplicationType = parserdType;
                    }
                }
            }
        }
    }
}
