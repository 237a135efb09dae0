/*
 * Setting item for cable ties, published as CableTieCdSetting and serialized as ctrltiesi. It adds
 * nothing to DecorablePathControlPointSettingItem except IUVPNBTie as the decoration context type.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [Serializable]
    [ApiClass("CableTieCdSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
    [SerializedClass("ctrltiesi")]
    public class TieSettingItem : DecorablePathControlPointSettingItem
    {
        public TieSettingItem() : base()
        {
            ;
        }

        public override Type DecorationContextType
        {
            get
            {
                return typeof(IUVPNBTie);
            }
        }
    }
}
