/*
 * Setting item for clips, serialized as ctrlclipsi and published as ClipCdSetting. All its
 * settings come from DecorablePathControlPointSettingItem.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [Serializable, SerializedClass("ctrlclipsi"), ApiClass("ClipCdSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
    public class ClipSettingItem : DecorablePathControlPointSettingItem
    {
        public ClipSettingItem() : base()
        {
            ;
        }

        /// <summary>
        /// Decorations for this item use IUVPNBLeadingPart as their context type. This sets it
        /// apart from the tie, label and splice items, which share the same base.
        /// </summary>
        public override Type DecorationContextType
        {
            get
            {
                return typeof(IUVPNBLeadingPart);
            }
        }
    }
}
