/*
 * Settings item for nailboard library symbols, with OccNSymbolLib as its decoration context. It
 * derives from DecorableSettingsItem rather than a point or placeable base and adds no fields of
 * its own.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [ApiClass(ApiName = "SymbolSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [SerializedClass("genericSymbolSymbolSettings")]
    public class GenericSymbolSettings : DecorableSettingsItem
    {
        public GenericSymbolSettings()
        {
        }

        public override Type DecorationContextType => typeof (OccNSymbolLib);
    }
}
