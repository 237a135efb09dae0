/*
 * Setting item published as ConnectableObjectDrawingCdSetting that adds a serialized ShowWires
 * flag to the decoration set inherited from DecorableSettingsItem. Its decoration context type is
 * OccCControlPathEndSymbol. Init rebuilds the decoration set for that type, and CloneMe lets the
 * base copy first and then copies ShowWires onto the result.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [SerializedClass("cpendsymbolsi"), ApiClass("ConnectableObjectDrawingCdSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
    public class ControlPathEndSymbolSettingItem : DecorableSettingsItem
    {
        #region FIELDS

        [Serialized("showWires")]
        protected bool _showWires;

        public ControlPathEndSymbolSettingItem()
        {
            _showWires = true;
            // Registers the name DecorationSet with its type and a callback. The callback casts
            // the supplied value and assigns it to the DecorationSet property.
            this.AddRemovedField("DecorationSet", typeof(DecorationSet), value => DecorationSet = (DecorationSet)value);
        }

        /// <summary>
        /// DecorationContextType
        /// </summary>
        public override Type DecorationContextType
        {
            get
            {
                return typeof(OccCControlPathEndSymbol);
            }
        }


        #endregion

        #region PROPERTIES

        /// <summary>
        /// Show wires
        /// </summary>
        [ApiProperty("ShowWires", PropertyType = "BooleanProperty")]
        [Editable(Name = "pgnShowWires", Description = "pgdShowWires", Category = "pgcStyleSet")]
        public bool ShowWires
        {
            get { return _showWires; }
            set { _showWires = value; }
        }

        #endregion

        #region EXTERNAL METHODS

        public override void Init()
        {
            // Only the decoration set is replaced. _showWires keeps its current value, and
            // base.Init is not called.
            DecorationSet = new DecorationSet(DecorationContextType);
        }

        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            ControlPathEndSymbolSettingItem clone = base.CloneMe(item) as ControlPathEndSymbolSettingItem;
            // Set through the property on the object that base.CloneMe returned, after the base
            // has done its own copying.
            clone.ShowWires = ShowWires;
            return clone;
        }

        #endregion
    }
}
