/*
 * Settings item for nailboard cable tie symbols, with OccNTieSymbol as its decoration context. As
 * an IStylePlaceableDefinition it is matched by exact type in StyledItemCreatorFactory, which
 * returns a cable tie creator for nailboards and a Cd tie creator for other drawings.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Controls.Interfaces;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [ApiClass(ApiName = "CableTieSymbolSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [SerializedClass("cableTieSymbolSettings")]
    public class CableTieSymbolSettings : DecorablePlaceableSettingsItem, IStylePlaceableDefinition
    {
        public CableTieSymbolSettings()
        {
        }

        public override Type DecorationContextType => typeof (OccNTieSymbol);
    }
}
