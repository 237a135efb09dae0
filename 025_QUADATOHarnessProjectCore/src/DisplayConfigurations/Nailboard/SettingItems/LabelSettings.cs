/*
 * Adds a font to the decorable point settings for nailboard labels, reports IUVPNBLabel as the
 * decoration context type, and sets the label defaults in Init.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System;
using System.ComponentModel;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    /// <summary>
    /// Label settings
    /// </summary>
    [ApiClass(ApiName = "LabelNbSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
    [SerializedClass("labelSettings")]
    public class LabelSettings : DecorablePointSettingsItem
    {
        /// <summary>
        /// Font used for text
        /// </summary>
        [ApiProperty(ApiName = "Font", PropertyType = "ApiFont", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/Font/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
        [EditableAttribute(Name = "pgnFont", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Description = "pgdFont", Category = "pgcStyleSet")]
        public FlexFont Font
        {
            get { return _font; }
            set { _font = value; }
        }

        #region Serialized data

        /// <summary>
        /// Saved under "font". The public Font property reads and writes this field directly.
        /// </summary>
        [Serialized("font")]
        protected FlexFont _font;

        #endregion

        /// <summary>
        /// Reports the interface type IUVPNBLabel as this item's decoration context type.
        /// </summary>
        public override Type DecorationContextType { get { return typeof(IUVPNBLabel); } }

        /// <summary>
        /// Initialize teh setting itme to defaults
        /// </summary>        
        public override void Init()
        {
            // The base defaults are set first. Then _place, a base-class field, is forced to true
            // and a new font is built from the settings' default font.
            base.Init();
            _place = true;
            _font = new FlexFont(DefaultFontFromSettings);
        }

        /// <summary>
        /// item must be a LabelSettings. Otherwise the cast yields null and the assignment throws
        /// NullReferenceException. The font is assigned directly, without Clone(), before the base
        /// class copies its own members.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            ((item as LabelSettings))._font = this._font;
            return base.CloneMe(item);
        }
    }
}
