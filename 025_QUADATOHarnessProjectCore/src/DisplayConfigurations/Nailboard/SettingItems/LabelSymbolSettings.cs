/*
 * Settings item for nailboard label symbols, with OccNLabelSymbol as its decoration context. As an
 * IStylePlaceableDefinition its exact type is matched in StyledItemCreatorFactory, giving a label
 * creator for nailboards and a Cd label creator for other drawings.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Controls.Interfaces;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [ApiClass(ApiName = "LabelSymbolSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [SerializedClass("labelSymbolSettings")]
    public class LabelSymbolSettings : DecorablePlaceableSettingsItem, IStylePlaceableDefinition
    {
        public LabelSymbolSettings()
        {
        }

        public override Type DecorationContextType => typeof (OccNLabelSymbol);
    }
}
