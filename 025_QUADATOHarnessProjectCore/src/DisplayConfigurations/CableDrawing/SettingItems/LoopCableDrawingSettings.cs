/*
 * Adds a serialized loop size to the loop settings. The constructor registers callbacks for fields
 * no longer written, so data saved under Size_VH, LoopPosition or DecorationSet still fills the
 * current fields on load. Init runs the base defaults first and then sets the size to 0.02 through
 * a length property. The size is copied on every read, write and clone, so no two items share one
 * ValueHolder.
 */
using System;
using System.Xml.Serialization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;

using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [Serializable()]
    [SerializedClass("loopsi")]
    [CodeGenAttributes.ApiClass(ApiName = "LoopCdSetting", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
    public class LoopCableDrawingSettings : LoopSettings
    {
        #region Serialization
        [SerializedAttribute(@"size")]
        protected ValueHolder _size;

        public LoopCableDrawingSettings()
        {
            // Each call pairs a former field name and type with a callback that writes the loaded
            // value into the field now in use.
            this.AddRemovedField("Size_VH", typeof(QUADATO.Harness.Core.Props.ValueHolder), (value) => { _size = value as QUADATO.Harness.Core.Props.ValueHolder; });
            this.AddRemovedField("LoopPosition", typeof(LoopPosition), (value) => { _loopPosition = (LoopPosition)value; });
            this.AddRemovedField("DecorationSet", typeof(DecorationSet), (value) => { _decorationSet = value as DecorationSet; });
        }
        #endregion

        public override void Init()
        {
            base.Init();

            Property size = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.LENGTH), true);
            size.Set(0.02f);
            size.SetUpStrVal();
            // Cloned so the stored size does not share the temporary property's holder.
            _size = size.ValueHolder.Clone();
        }

        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            var clone = item as LoopCableDrawingSettings;

            // Base fields are copied first; item must be a LoopCableDrawingSettings, and that same
            // object is returned.
            base.CloneMe(item);

            // The setter clones, so the copy gets its own ValueHolder.
            clone.Size_VH = _size;
            return clone;
        }

        [CodeGenAttributes.ApiProperty(ApiName = "Size", PropertyType = "LengthProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/Size/*", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.API)]
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Size_VH
        {
            get { return _size.Clone(); }
            set { _size = value.Clone(); }
        }
    }
}
