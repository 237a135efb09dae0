/*
 * Holds the nailboard fan point options (fan-in flag, wire span, symbol size, pin-note content and
 * vertical text alignment) that the property grid edits and the serializer stores. Unlike
 * FanOutPinSettings, there is no use-default switch. ShowProperty only swaps each of VAlign,
 * VAlignOffset, InnerNoteType and InnerNotePrefix between its editable property and a read-only
 * _RO twin, based on AlignText, InnerPinNotes and VAlign. FanIn and FanOut are two views of the
 * single _fanIn flag. CloneMe copies every field into another instance, passing the ValueHolder
 * members through Clone(), before the base class completes the copy.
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
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	/// <summary>
	/// Fan point setting
	/// </summary>
	[ApiClass(ApiName = "FanPointNbSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
	[SerializedClass("fanPointSettings")]
	public class FanPointSetting : LineFontSettingsItem, IPropertyGridQuery
	{

		#region Protected members

		/// <summary>
		/// The only stored state behind both FanIn and FanOut. False means fan out.
		/// </summary>
		[Serialized("fanIn")]
		protected bool _fanIn;
		/// <summary>
		/// An angle value, which Init sets to the 120-degree default.
		/// </summary>
		[Serialized("span")]
		protected ValueHolder _span;
		[Serialized("noteType")]
		protected FanOutPinNote _noteType;
		[Serialized("innerNoteType")]
		protected FanOutInnerPinNote _innerNoteType;
		[Serialized("innerNotePrefix")]
		protected string _innerNotePrefix;
		/// <summary>
		/// Init turns this on, whereas FanOutPinSettings starts its NoteShowUnits off.
		/// </summary>
		[Serialized("showUnits")]
		protected bool _showUnits;
		[Serialized("alignText")]
		protected bool _alignText;
		[Serialized("pinNotes")]
		protected bool _pinNotes;
		/// <summary>
		/// Init does not assign this field, so its false default comes only from this initializer.
		/// </summary>
		[Serialized("innerPinNotes")]
		protected bool _innerPinNotes = false;
		/// <summary>
		/// Symbol size with a length unit, built by Init from DefSize.
		/// </summary>
		[Serialized("size")]
		protected ValueHolder _size;
		[Serialized("valign")]
		protected VAlignEnum _valign;
		/// <summary>
		/// Saved under "valignOffset". FanOutPinSettings uses the key "offset" for its offset.
		/// </summary>
		[Serialized("valignOffset")]
		protected ValueHolder _valignOffset;

		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public FanPointSetting()
		{
			// This is the only place the offset gets a value, because Init leaves it alone. A new
			// instance therefore starts at 0 in the default length unit.
			_valignOffset = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(QUADATO.Harness.Common.UNIT_CLASS.LENGTH));
		}
		#endregion

		#region Public/Protected Methods

		/// <summary>
		/// Initialize true/false
		/// </summary>
		public override void Init()
		{
			// The base defaults are set before this class's own fields.
			base.Init();
			_fanIn = false;
			// 2 * PI * 120 / 360 is the radian measure of 120 degrees, about 2.094. That number is
			// stored, paired with the degree unit.
			_span = new ValueHolder((float)((2 * Math.PI * 120) / 360), QUADATO.Harness.Common.UNIT.DEGREE);
			_noteType = FanOutPinNote.fopPin;
			_innerNoteType = FanOutInnerPinNote.Length;
			_innerNotePrefix = "";
			_showUnits = true;
			_alignText = false;
			_pinNotes = true;
			// DefSize comes from the base class and is paired with the current default length
			// unit.
			_size = new ValueHolder(DefSize, Settings.GetUnits().GetDefaultUnit(QUADATO.Harness.Common.UNIT_CLASS.LENGTH));
		}

		/// <summary>
		/// Clones this object to target object
		/// </summary>
		/// <param name="item">target object</param>
		/// <returns>true if cloneoperation was succesfull</returns>
		public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
		{
			// item must be a FanPointSetting or a subclass. Otherwise the cast yields null and the
			// first assignment throws NullReferenceException.
			var newItem = item as FanPointSetting;

			// Fields are assigned directly here, while VAlignOffset and VAlign below go through
			// their properties. Those properties are plain setters, so the effect is the same.
			newItem._fanIn = _fanIn;
			// Size goes through Clone() instead of sharing this instance's ValueHolder reference.
			newItem._size = _size.Clone();
			newItem._alignText = _alignText;
			newItem._showUnits = _showUnits;
			newItem._noteType = _noteType;
			newItem._innerNoteType = _innerNoteType;
			// Strings are immutable in .NET, so sharing the prefix reference cannot let one
			// instance change the other's text.
			newItem._innerNotePrefix = _innerNotePrefix;
			// Span is cloned like size and offset, so editing the clone's value objects leaves the
			// source unchanged.
			newItem._span = _span.Clone();
			newItem._pinNotes = _pinNotes;
			newItem._innerPinNotes = _innerPinNotes;
			newItem.VAlignOffset = _valignOffset.Clone();
			newItem.VAlign = _valign;
			// The base class copies its own members into the same target and returns the result.
			return base.CloneMe(newItem);
		}

		/// <summary>
		/// Hides properties from propery grid
		/// </summary>
		/// <param name="name">name of settings</param>
		/// <returns>true to show</returns>
		public virtual bool ShowProperty(string name)
		{
			// Example: with AlignText true, InnerPinNotes true and VAlign bottomFixed, VAlign is
			// editable, VAlign_RO and VAlignOffset are hidden, and VAlignOffset_RO is shown.
			// Turning InnerPinNotes off also switches VAlign to its read-only row.
			switch (name)
			{
				case "VAlign":
					return ShowOffsetVAlign;

				case "VAlign_RO":
					return !ShowOffsetVAlign;

				case "VAlignOffset":
					// The offset is editable only when alignment is active and VAlign is neither
					// None nor bottomFixed.
					return ShowOffsetVAlign && (_valign != VAlignEnum.None) && (_valign != VAlignEnum.bottomFixed);

				case "VAlignOffset_RO":
					// This is the exact complement of the editable condition, so exactly one
					// offset row is shown in every state.
					return !ShowOffsetVAlign || (_valign == VAlignEnum.None) || (_valign == VAlignEnum.bottomFixed);

				case "InnerNoteType_RO":
				case "InnerNotePrefix_RO":
					// The read-only inner-note rows appear while inner notes are off, and the
					// editable ones appear while they are on.
					return !_innerPinNotes;

				case "InnerNoteType":
				case "InnerNotePrefix":
					return _innerPinNotes;

				default:
					// Everything else, including FanIn, Span, Size and base-class properties, is
					// always shown.
					return true;
			}
		}

		/// <summary>
		/// shows properites category
		/// </summary>
		/// <param name="name">category name</param>
		/// <returns>true to show</returns>
		public virtual bool ShowPropertiesCategory(string name)
		{
			// Every category is shown. Visibility is handled per property in ShowProperty.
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

			// Returns the attribute unchanged, so the grid uses each property's declared settings.
			return originalValue;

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
				// Reads through the public properties and is true only when both AlignText and
				// InnerPinNotes are on.
				return AlignText && InnerPinNotes;
			}
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Fan in pin point
		/// </summary>
		[ApiProperty(ApiName = "FanInPins", PropertyType = "BooleanProperty", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/FanInPins/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
		[EditableAttribute(Name = "pgnFanIn", Description = "pgdFanIn", Category = "pgcStyleSet")]
		[ForceLoadAttribute()]
		public bool FanIn
		{
			// FanIn and FanOut can never both be true, because both read _fanIn.
			get { return _fanIn; }
			set { _fanIn = value; }
		}

		/// <summary>
		/// Fan out pin point
		/// </summary>
		public bool FanOut
		{
			// An inverted view of _fanIn: reading gives !_fanIn, and setting FanOut = true stores
			// _fanIn = false.
			get { return !_fanIn; }
			set { _fanIn = !value; }
		}

		/// <summary>
		/// Wire span
		/// </summary>
		[ApiProperty(ApiName = "WireSpan", PropertyType = "AngleProperty", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/WireSpan/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
		[EditableAttribute(Name = "pgnSpan", Description = "pgdSpan", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.ANGLE)]
		public ValueHolder Span
		{
			// Declared with the ANGLE unit class for editing, unlike the LENGTH class used by Size
			// and the offset.
			get { return _span; }
			set { _span = value; }
		}

		/// <summary>
		/// Note type
		/// </summary>
		[ApiProperty(ApiName = "PinNoteType", PropertyType = "ApiPinNoteType", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/PinNoteType/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
		[EditableAttribute(Name = "pgnNoteType", Description = "pgdNoteType", Category = "pgcStyleSet")]
		public QUADATO.Harness.ProjectCore.FanOutPinNote NoteType
		{
			get { return _noteType; }
			set { _noteType = value; }
		}

		/// <summary>
		/// Show units in note
		/// </summary>
		[ApiProperty(ApiName = "ShowUnits", PropertyType = "BooleanProperty", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/ShowUnits/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
		[EditableAttribute(Name = "pgnShowUnits", Description = "pgdShowUnits", Category = "pgcStyleSet")]
		public bool ShowUnits
		{
			get { return _showUnits; }
			set { _showUnits = value; }
		}

		/// <summary>
		/// Align text
		/// </summary>
		[ApiProperty(ApiName = "AlignText", PropertyType = "BooleanProperty", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/AlignText/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
		[EditableAttribute(Name = "pgnAlignText", Description = "pgdAlignText", Category = "pgcStyleSet")]
		[ForceLoadAttribute()]
		public bool AlignText
		{
			// Feeds ShowOffsetVAlign, so it controls whether VAlign and its offset are editable.
			get { return _alignText; }
			set { _alignText = value; }
		}

		/// <summary>
		/// External pin notes
		/// </summary>
		[ApiProperty(ApiName = "PinNotes", PropertyType = "BooleanProperty", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/PinNotes/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
		[EditableAttribute(Name = "pgnPinNotes", Description = "pgdPinNotes", Category = "pgcStyleSet")]
		public bool PinNotes
		{
			get { return _pinNotes; }
			set { _pinNotes = value; }
		}

		/// <summary>
		/// Inner pin notes
		/// </summary>
		[ApiProperty(ApiName = "InnerPinNotes", PropertyType = "BooleanProperty", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/InnerPinNotes/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
		[EditableAttribute(Name = "pgnInnerPinNotes", Description = "pgdInnerPinNotes", Category = "pgcStyleSet")]
		[ForceLoadAttribute()]
		public bool InnerPinNotes
		{
			// Together with AlignText it decides ShowOffsetVAlign, and on its own it decides which
			// inner-note rows are editable.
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
		/// Read-only twin of InnerNoteType with the same display name. ShowProperty shows it only
		/// while InnerPinNotes is off.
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
		/// Read-only twin of InnerNotePrefix, shown under the same condition as InnerNoteType_RO.
		/// </summary>
		[EditableAttribute(Name = "pgnInnerNotePrefix", Description = "pgdInnerNotePrefix", Category = "pgcStyleSet", ReadOnly = true)]
		public string InnerNotePrefix_RO { get { return InnerNotePrefix; } }

		/// <summary>
		/// Size of a symbol
		/// </summary>
		[ApiProperty(ApiName = "Size", PropertyType = "LengthProperty", DocumentationFile = @"../../../Documentation/docsDisplayConfig.xml", DocumentationPath = @"docs/members[@name=""DisplayConfigurations""]/Size/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
		[EditableAttribute(Name = "pgnSize", Description = "pgdSize", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder Size
		{
			// The size is a ValueHolder with a length unit. The setter replaces the reference,
			// while CloneMe passes it through Clone().
			get { return _size; }
			set { _size = value; }
		}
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
		#endregion

	}
}
