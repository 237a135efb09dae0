/*
 * Holds the settings for a drawing notes table: font and whether numbers and border are shown,
 * plus a decoration set inherited from DecorableSettingsItem. The decoration set is created in
 * Init for the OccCNotesTable context, and it is relinked to its owner on clone and after loading.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;

using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using System;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems
{
    [ApiClass(ApiName = "DrawingNotesTableSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [SerializedClass("notesTableSettings")]
    public class NotesTableSettings : DecorableSettingsItem
    {
        [Serialized("font")]
        protected FlexFont _font;
        [Serialized("showNumbers")]
        protected bool _showNumbers;
        [Serialized("showBorder")]
        protected bool _borderVisibility;
        [ApiProperty(ApiName = "ShowNumbers", PropertyType = "BooleanProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/ShowNumbers/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnShowNumbers", Description = "pgdShowNumbers", Category = "pgcAdvanced")]
        public bool ShowNumbers
        {
            get { return _showNumbers; }
            set { _showNumbers = value; }
        }

        [ApiProperty(ApiName = "Font", PropertyType = "ApiFont", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/Font/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
        public FlexFont FontUI
        {
            get { return _font; }
            set { _font = value; }
        }

        [ApiProperty(ApiName = "ShowBorder", PropertyType = "BooleanProperty", DocumentationFile = ApiAttribute.DocumentationFile, DocumentationPath = ApiAttribute.DispConfigDocPath + "/ShowBorder/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
        [Editable(Name = "pgnShowBorder", Description = "pgdShowBorder", Category = "pgcAdvanced")]
        public bool BorderVisibility
        {
            get { return _borderVisibility; }
            set { _borderVisibility = value; }
        }

        /// <summary>
        /// Returns a constant, because Init reads it from the base constructor before any instance
        /// state of this class exists.
        /// </summary>
        public override Type DecorationContextType
        {
            get { return typeof(OccCNotesTable); }
        }

        /// <summary>
        /// item must be a NotesTableSettings; any other type gives a null reference on the first
        /// assignment. The base call gives the clone its own decoration set parented to settings.
        /// Its return value is that same object, so settings is returned directly.
        /// </summary>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            NotesTableSettings settings = item as NotesTableSettings;
            settings.FontUI = this.FontUI;
            settings.BorderVisibility = this.BorderVisibility;
            settings.ShowNumbers = this.ShowNumbers;
            base.CloneMe(settings);
            return settings;
        }

        public override void Init()
        {
            // Must come first: the base builds the decoration set for DecorationContextType and
            // links it to this item.
            base.Init();
            _font = FlexFont.Default;
            _borderVisibility = false;
            _showNumbers = false;
        }
    }
}
