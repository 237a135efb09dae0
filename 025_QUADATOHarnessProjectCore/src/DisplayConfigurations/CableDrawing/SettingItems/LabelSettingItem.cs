/*
 * Setting item published as LabelCdSetting that adds a serialized Height length to
 * DecorablePathControlPointSettingItem. It uses IUVPNBLabel as its decoration context type. Init
 * lets the base initialize first and then sets the height. CloneMe clones the height into a target
 * label item before handing that item to the base copy.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [Serializable]
    [SerializedClass("ctrllblsi"), ApiClass("LabelCdSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
    public class LabelSettingItem : DecorablePathControlPointSettingItem
    {

        #region FIELDS
        [Serialized("height")]
        protected ValueHolder _height;

        #endregion

        #region CONSTRUCTORS

        public LabelSettingItem() : base()
        {
            ;
        }

        #endregion

        #region PROPERTIES
        [ApiProperty("Height", PropertyType = "LengthProperty")]
        [Editable(Name = "pgnHeight", Description = "pgdHeight", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Height
        {
            get
            {
                return _height;
            }

            set
            {
                _height = value;
            }
        }

        #endregion

        #region EXTERNAL METHODS
        public override void Init()
        {
            base.Init();
            // Height starts at the inherited DefSize, in the length unit that Settings.GetUnits()
            // returns at the time Init runs. The same code can therefore produce heights in
            // different units, depending on the current settings.
            _height = new ValueHolder(DefSize, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
        }

        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            // The height is cloned rather than shared, so editing one item's ValueHolder leaves
            // the other's alone. For a target that is not a label item, this step is skipped and
            // the base alone decides the result.
            if (item is LabelSettingItem clone)
            {
                clone._height = _height.Clone();
            }

            return base.CloneMe(item);
        }

        #endregion

        /// <summary>
        /// DecorationContextType
        /// </summary>
        public override Type DecorationContextType
        {
            get
            {
                return typeof(IUVPNBLabel);
            }
        }
    }
}
