/*
 * Setting item for control points, serialized as cpsettingsitem and published as
 * ControlPointCdSetting. It adds no members, so all its behavior and stored values are those of
 * PointSettingsItem.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    /// <summary>
    /// Displayconfiguration setting for control points
    /// </summary>
    [Serializable]
    [SerializedClass("cpsettingsitem"), ApiClass("ControlPointCdSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
    public class ControlPointSettingItem : PointSettingsItem
    {
        public ControlPointSettingItem() : base()
        {
            ;
        }
    }
}
