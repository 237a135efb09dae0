/*
 * Pin setting item, published as PinCdSetting, that reuses ControlPointSettingItem. It only
 * changes the default size, to DefPinSize (0.001) in the default length unit.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [ApiClass("PinCdSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
    [SerializedClass("pinsi")]
    public class PinSettingsItem : ControlPointSettingItem
    {
        #region FIELDS

        protected const double DefPinSize = 0.001;
        public PinSettingsItem()
            : base()
        {
            // Registers showpin2d as a Boolean field name with no handler. Init then runs
            // explicitly, setting the pin size after base.Init.
            this.AddRemovedField("showpin2d", typeof(Boolean));
            Init();
        }

        #endregion

        #region EXTERNAL METHODS
        public override void Init()
        {
            base.Init();
            _size = _size = new ValueHolder(DefPinSize, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
        }

        #endregion
    }
}
