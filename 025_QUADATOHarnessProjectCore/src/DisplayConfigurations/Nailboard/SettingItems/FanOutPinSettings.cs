/*
 * Holds the nailboard fan-out pin note options that the property grid edits and the serializer
 * stores, and decides for each property name whether the grid shows it. One flag, NoteUseDefault,
 * controls the note options. While it is true, ShowProperty hides them. While it is false,
 * ShowProperty shows exactly one of two rows for each of VAlign, VAlignOffset, InnerNoteType and
 * InnerNotePrefix: either the editable property or its read-only _RO twin, chosen from the
 * align-text, inner-pin-notes and VAlign values. Init sets the defaults, and CloneMe copies every
 * field into another instance before the base class completes the copy.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System.ComponentModel;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    /// <summary>
    /// Fan out pin setup
    /// </summary>
    [ApiClass(ApiName = "PinNbSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
    [SerializedClass("fanOutPinSettings")]
    public class FanOutPinSettings : PointSettingsItem, IPropertyGridQuery
    {

        #region Protected members

        /// <summary>
        /// When true, ShowProperty hides the note options and their _RO twins. The value is saved
        /// under the key "default".
        /// </summary>
        [Serialized("default")]
        protected bool _noteUseDefault;
        [Serialized("noteType")]
        protected FanOutPinNote _noteType;
        [Serialized("innerNoteType")]
        protected FanOutInnerPinNote _innerNoteType;
        [Serialized("innerNotePrefix")]
        protected string _innerNotePrefix;
        [Serialized("noteFont")]
        protected FlexFont _noteFont;
        [Serialized("noteShowUnits")]
        protected bool _noteShowUnits;
        /// <summary>
        /// Saved as "alignText". Together with _innerPinNotes it decides, through ShowOffsetVAlign,
        /// whether VAlign and its offset are editable or read-only.
        /// </summary>
        [Serialized("alignText")]
        protected bool _noteAlignText;
        [Serialized("pinNotes")]
        protected bool _pinNotes;
        /// <summary>
        /// False from this initializer, and Init sets it to false again.
        /// </summary>
        [Serialized("innerPinNotes")]
        protected bool _innerPinNotes = false;
        /// <summary>
        /// The values None and bottomFixed make ShowProperty present the offset as read-only even
        /// when alignment is otherwise editable.
        /// </summary>
        [Serialized("valign")]
        protected VAlignEnum _valign;
        /// <summary>
        /// Saved under the key "offset". FanPointSetting uses "valignOffset" for the same kind of
        /// value.
        /// </summary>
        [Serialized("offset")]
        protected QUADATO.Harness.Core.Props.ValueHolder _valignOffset;
        [Serialized("showWireTerminal")]
        protected bool _showWireTerminal;
        #endregion

        #region Construnctors
        /// <summary>
        /// Constructor
        /// </summary>
        public FanOutPinSettings()
        {
            // This is the only default the offset gets, because Init does not reset it. For
            // example, if the default length unit is millimetres, a new instance starts at 0 mm.
            _valignOffset = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(QUADATO.Harness.Common.UNIT_CLASS.LENGTH));
        }

        #endregion

        #region Public / Protected Methods

        /// <summary>
        /// Initialize
        /// </summary>
        public override void Init()
        {
            // The base defaults are set first, then this class sets its own fields.
            base.Init();
            // Starting with NoteUseDefault true means ShowProperty hides every note option until
            // the user turns it off.
            _noteUseDefault = true;
            // Default note content: external pin notes with type fopPin, and inner notes preset to
            // Length with an empty prefix but switched off.
            _noteType = FanOutPinNote.fopPin;
            _innerNoteType = FanOutInnerPinNote.Length;
            _innerNotePrefix = "";
            // A new FlexFont is built from the settings' default font rather than holding the
            // default font object itself.
            _noteFont = new FlexFont(DefaultFontFromSettings);
            _noteShowUnits = false;
            _noteAlignText = false;
            _pinNotes = true;
            // _valign, _valignOffset and _showWireTerminal are not assigned here, so they keep the
            // values they got from the constructor or field declarations.
            _innerPinNotes = false;
        }

        /// <summary>
        /// Hides properties from propery grid
        /// </summary>
        /// <param name="name">name of settings</param>
        /// <returns>true to show</returns>
        public virtual bool ShowProperty(string name)
        {
            // Example: with NoteUseDefault false, NoteAlignText true, InnerPinNotes true and
            // VAlign None, the grid shows VAlign as editable, hides VAlign_RO and VAlignOffset,
            // and shows VAlignOffset_RO. With NoteUseDefault true, all four are hidden.
            switch (name)
            {
                case "VAlign":
                    // The editable VAlign row needs both the use-default flag off and
                    // ShowOffsetVAlign true.
                    return !_noteUseDefault && ShowOffsetVAlign;
                case "VAlign_RO":
                    // This is the complement of the case above while NoteUseDefault is false, so
                    // exactly one VAlign row appears then.
                    return !_noteUseDefault && !ShowOffsetVAlign;
                case "VAlignOffset":
                    // The offset is editable only when alignment is active and the chosen VAlign
                    // is neither None nor bottomFixed.
                    return (!_noteUseDefault) && ShowOffsetVAlign && (_valign != VAlignEnum.None) && (_valign != VAlignEnum.bottomFixed);
                case "VAlignOffset_RO":
                    // This is the exact complement of the editable offset condition while
                    // NoteUseDefault is false, so one of the two offset rows always appears then.
                    return (!_noteUseDefault) && (!ShowOffsetVAlign || (_valign == VAlignEnum.None) || (_valign == VAlignEnum.bottomFixed));
                case "InnerNoteType":
                case "InnerNotePrefix":
                    // The editable inner-note rows appear only while inner pin notes are on.
                    return (!_noteUseDefault) && (_innerPinNotes);
                case "InnerNoteType_RO":
                case "InnerNotePrefix_RO":
                    // The read-only inner-note rows appear while inner pin notes are off, so the
                    // user can see the values but not change them.
                    return (!_noteUseDefault) && (!_innerPinNotes);                               
                default:
                    // For the six listed note options the result is !_noteUseDefault. Any other
                    // name, such as NoteUseDefault, ShowWireTerminal or a base-class property,
                    // returns true and is always shown.
                    return (name == "NoteType" ||
                        name == "NoteFont" ||
                        name == "NoteShowUnits" ||
                        name == "NoteAlignText" ||
                        name == "PinNotes" ||
                        name == "InnerPinNotes") ? !_noteUseDefault ||
                        ((name == "VAlign" ||
                        name == "Offset") ? (_noteAlignText && _pinNotes) : false) : true;
            }
        }

        /// <summary>
        /// shows properites category
        /// </summary>
        /// <param name="name">category name</param>
        /// <returns>true to show</returns>
        public virtual bool ShowPropertiesCategory(string name)
        {
            // Every category is shown. Visibility is decided per property in ShowProperty.
            return true;
        }

        /// <summary>
        /// Alters attribute during the propty grid initialization
        /// </summary>
        /// <param name="originalValue">original</param>
        /// <param name="name">property name</param>
        /// <returns>new value</returns>
        public EditableAttribute AlterAttribute(EditableAttribute originalValue, string name)
        {

            // Returns the attribute unchanged, so the grid uses each property's declared
            // EditableAttribute values.
            return originalValue;

        }
        /// <summary>
        /// Clones this object to target object
        /// </summary>
        /// <param name="item">target object</param>
        /// <returns>true if cloneoperation was succesfull</returns>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            // item must be a FanOutPinSettings or a subclass. Otherwise the cast yields null and
            // the first assignment throws NullReferenceException.
            var newItem = item as FanOutPinSettings;

            // copying members
            newItem.NoteUseDefault = _noteUseDefault;
            newItem.NoteType = _noteType;
            newItem.InnerNoteType = _innerNoteType;
            newItem.InnerNotePrefix = _innerNotePrefix;
            newItem.NoteAlignText = _noteAlignText;
            // The font is assigned as it is, with no Clone call, whereas the offset below is
            // passed through Clone().
            newItem.NoteFont = _noteFont;
            newItem.NoteShowUnits = _noteShowUnits;
            newItem.PinNotes = _pinNotes;
            newItem.InnerPinNotes = _innerPinNotes;
            // Goes through Clone() instead of assigning the _valignOffset reference directly.
            newItem.VAlignOffset = _valignOffset.Clone();
            newItem.VAlign = _valign;
            newItem.ShowWireTerminal = _showWireTerminal;

            // The base class copies its own members into the same target and returns the result.
            return base.CloneMe(newItem);
        }
        #endregion

        #region Protected properties
        /// <summary>
        /// Show VAlign and its offset on nib pin
        /// </summary>
        protected bool ShowOffsetVAlign
        {
            get
            {
                // True only when both align text and inner pin notes are on. ShowProperty uses it
                // to choose between the editable and read-only VAlign rows.
                return _noteAlignText && _innerPinNotes;
            }
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Use default settings
        /// </summary>
        [ApiProperty(ApiName = "DefaultNote", PropertyType = "BooleanProperty", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/DefaultNote/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
        [EditableAttribute(Name = "pgnNoteUseDefault", Description = "pgdNoteUseDefault", Category = "pgcStyleSet")]
        [ForceLoadAttribute()]
        public bool NoteUseDefault
        {
            // Changing this value changes what ShowProperty returns for all the note options.
            get { return _noteUseDefault; }
            set { _noteUseDefault = value; }
        }

        /// <summary>
        /// Note type
        /// </summary>
        [EditableAttribute(Name = "pgnNoteType", Description = "pgdNoteType", Category = "pgcStyleSet")]
        public QUADATO.Harness.ProjectCore.FanOutPinNote NoteType
        {
            get { return _noteType; }
            set { _noteType = value; }
        }

        /// <summary>
        /// Note font
        /// </summary>
        [EditableAttribute(Name = "pgnNoteFont", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Description = "pgdNoteFont", Category = "pgcStyleSet")]
        public FlexFont NoteFont
        {
            get { return _noteFont; }
            set { _noteFont = value; }
        }

        /// <summary>
        /// Show units in note
        /// </summary>
        [EditableAttribute(Name = "pgnNoteShowUnits", Description = "pgdNoteShowUnits", Category = "pgcStyleSet")]
        public bool NoteShowUnits
        {
            get { return _noteShowUnits; }
            set { _noteShowUnits = value; }
        }

        /// <summary>
        /// Align text
        /// </summary>
        [EditableAttribute(Name = "pgnNoteAlignText", Description = "pgdNoteAlignText", Category = "pgcStyleSet")]
        [ForceLoadAttribute()]
        public bool NoteAlignText
        {
            // Feeds ShowOffsetVAlign, so toggling it switches VAlign and its offset between
            // editable and read-only.
            get { return _noteAlignText; }
            set { _noteAlignText = value; }
        }

        /// <summary>
        /// External pin notes
        /// </summary>
        [EditableAttribute(Name = "pgnPinNotes", Description = "pgdPinNotes", Category = "pgcStyleSet")]
        public bool PinNotes
        {
            get { return _pinNotes; }
            set { _pinNotes = value; }
        }

        /// <summary>
        /// Inner pin notes
        /// </summary>
        [EditableAttribute(Name = "pgnInnerPinNotes", Description = "pgdInnerPinNotes", Category = "pgcStyleSet")]
        [ForceLoadAttribute()]
        public bool InnerPinNotes
        {
            // Also feeds ShowOffsetVAlign and decides which inner-note rows are editable.
            get { return _innerPinNotes; }
            set { _innerPinNotes = value; }
        }
        /// <summary>
        /// Inner pin note type
        /// </summary>
        [EditableAttribute(Name = "pgnInnerNoteType", Description = "pgdInnerNoteType", Category = "pgcStyleSet")]
        public FanOutInnerPinNote InnerNoteType
        {
            get { return _innerNoteType; }
            set { _innerNoteType = value; }
        }
        /// <summary>
        /// Read-only twin of InnerNoteType with the same display name. ShowProperty shows it
        /// instead of the editable one while InnerPinNotes is off.
        /// </summary>
        [EditableAttribute(Name = "pgnInnerNoteType", Description = "pgdInnerNoteType", Category = "pgcStyleSet", ReadOnly = true)]
        public FanOutInnerPinNote InnerNoteType_RO { get { return InnerNoteType; } }

        /// <summary>
        /// Inner pin note preffix
        /// </summary>
        [EditableAttribute(Name = "pgnInnerNotePrefix", Description = "pgdInnerNotePrefix", Category = "pgcStyleSet")]
        public string InnerNotePrefix
        {
            get { return _innerNotePrefix; }
            set { _innerNotePrefix = value; }
        }
        /// <summary>
        /// Read-only twin of InnerNotePrefix. It returns the same string and is shown under the
        /// same condition as InnerNoteType_RO.
        /// </summary>
        [EditableAttribute(Name = "pgnInnerNotePrefix", Description = "pgdInnerNotePrefix", Category = "pgcStyleSet", ReadOnly = true)]
        public string InnerNotePrefix_RO { get { return InnerNotePrefix; } }

        /// <summary>
        /// VAlign
        /// </summary>
        [EditableAttribute(Name = "pgnVAlign", Description = "pgdVAlign", Category = "pgcStyleSet", Editor = "QUADATO.Harness.AppCore.PropGrid.PIEnumComboVAlign", ReadOnly = false)]
        [ForceLoadAttribute()]
        public VAlignEnum VAlign { get { return _valign; } set { _valign = value; } }
        /// <summary>
        /// VAlign
        /// </summary>
        [EditableAttribute(Name = "pgnVAlign", Description = "pgdVAlign", Category = "pgcStyleSet", Editor = "QUADATO.Harness.AppCore.PropGrid.PIEnumComboVAlign", ReadOnly = true)]
        public VAlignEnum VAlign_RO { get { return VAlign; } }

        /// <summary>
        /// VAlign offset
        /// </summary>
        [EditableAttribute(Name = "pgnVAlignOffset", Description = "pgdVAlignOffset", Category = "pgcStyleSet", ReadOnly = false, UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder VAlignOffset { get { return _valignOffset; } set { _valignOffset = value; } }
        /// <summary>
        /// VAlign offset
        /// </summary>
        [EditableAttribute(Name = "pgnVAlignOffset", Description = "pgdVAlignOffset", Category = "pgcStyleSet", ReadOnly = true, UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder VAlignOffset_RO { get { return VAlignOffset; } }

        /// <summary>
        /// Show wire terminal
        /// </summary>
        [ApiProperty(ApiName = "ShowWireTerminal", PropertyType = "BooleanProperty", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/ShowWireTerminal/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
        [EditableAttribute(Name = "pgnShowWireTerminal", Description = "pgdShowWireTerminal", Category = "pgcStyleSet")]
        public bool ShowWireTerminal
        {
            // ShowProperty returns true for this property whatever the other fields hold.
            get { return _showWireTerminal; }
            set { _showWireTerminal = value; }
        }
        #endregion

    }
}
