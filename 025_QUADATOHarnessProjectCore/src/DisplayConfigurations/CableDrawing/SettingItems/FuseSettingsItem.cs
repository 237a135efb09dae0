/*
 * Uses the decorable path control point base as it is, except that the color gains an Editable
 * attribute and the decoration context is IUVPFuse.
 */
using System;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Persistence;
    using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;

    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Settings;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;

    /// <summary>Class that provides the settings for fuses in cable drawings</summary>
    [Serializable()]
    [SerializedClass("fusesettingsitem")]
    public class FuseSettingsItem : DecorablePathControlPointSettingItem
    {
        /// <summary>
        /// The override adds the editor attribute only; the value itself stays in the base class.
        /// </summary>
        [Editable(Name = "pgnDrawingColor", Description = "pgdDrawingColor", Category = "pgcStyleSet")]
        public override FlexColor Color
        {
            get { return base.Color; }
            set { base.Color = value; }
        }

        public override Type DecorationContextType
        {
            // Names IUVPFuse as the context type that this item's decorations belong to.
            get { return typeof(IUVPFuse); }
        }
    }
}
