/*
 * Holds the settings for a nailboard table: column layout, four text styles (title, header,
 * content, note), border and grid line styles, and flags that choose which parts show and how the
 * table sizes. The table is tied to a class by its UVP class name. DecorationContextType and
 * ShowProperty both resolve that name through UvpClassInfo, so a name that finds no class yields
 * no context type and hides the unconnected pin and wire options. The typed constructor resolves
 * the name, builds columns from the given defaults and calls Init. Clone instead uses the
 * name-only constructor and then CloneMe to copy each style and flag. UpdateColumns brings stored
 * columns in line with a compatibility version and a new default column list.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	[ApiClass(ApiName = "TableSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration)]
	[SerializedClass("tableSymbolSettings")]
	public class TableDisplayConfigurationSettings : DecorableSettingsItem, IPropertyGridQuery
	{
		#region Constructors

		public TableDisplayConfigurationSettings()
		{
			// Marks the old keys "create" and "font" as removed fields of the given types. Every
			// other constructor chains here through this(), so each instance registers both.
			this.AddRemovedField("create", typeof(bool));
			this.AddRemovedField("font", typeof(FlexFont));
		}

		public TableDisplayConfigurationSettings(Type type, TableColumns tableColumns) : this()
		{
			// Resolves the UVP class for the given type. If none is found, _uvcName keeps its
			// String.Empty initializer.
			UvpClassInfo t = UvpClassInfo.GetClassByType(type);
			if (t != null)
			{
				_uvcName = t.Name;
			}
			// Only this constructor sets _tableColumnSettings. The name-only and parameterless
			// constructors leave it unset until the property setter or CloneMe assigns it.
			_tableColumnSettings = new TableColumnSettings(tableColumns);
			// Init runs last and fills the text and line styles. The other two constructors do not
			// call it, so on those paths the styles are filled only by Init or by CloneMe.
			Init();
		}

		/// <summary>
		/// Used by Clone. It sets only the class name and leaves the columns and styles for CloneMe
		/// to copy.
		/// </summary>
		protected TableDisplayConfigurationSettings(string uvcName) : this()
		{
			_uvcName = uvcName;
		}

		public override void Init()
		{
			base.Init();
			// Each text style gets its own FlexFont built from DefaultFontFromSettings, so the
			// four styles never share one font instance and editing one font leaves the others
			// unchanged.
			_titleText = new TextStyle(FlexLocation.Default, new FlexFont(DefaultFontFromSettings), FlexColor.Black, FlexSpacing.Default);
			_noteText = new TextStyle(FlexLocation.Default, new FlexFont(DefaultFontFromSettings), FlexColor.Black, FlexSpacing.Default);
			_contentText = new TextStyle(FlexLocation.Default, new FlexFont(DefaultFontFromSettings), FlexColor.Black, FlexSpacing.Default);
			_headerText = new TextStyle(FlexLocation.Default, new FlexFont(DefaultFontFromSettings), FlexColor.Black, FlexSpacing.Default);
			// The border width of 0.00035 is about 1.94 times the grid width of 0.00018, so the
			// outline draws roughly twice as thick as the inner grid lines.
			_borderLine = new LineStyle(0.00035f, LPattern.Solid, FlexColor.Black);
			_gridLine = new LineStyle(0.00018f, LPattern.Solid, FlexColor.Black);
		}

		#endregion Constructors

		#region Fields

		/// <summary>
		/// May be null on instances that did not come through the typed constructor. CloneMe and
		/// ShowProperty tolerate that, but UpdateColumns does not check it.
		/// </summary>
		[Serialized("nbTableColumnSettings")]
		protected TableColumnSettings _tableColumnSettings;

		[Serialized("titleText")]
		protected TextStyle _titleText;

		[Serialized("headerText")]
		protected TextStyle _headerText;

		[Serialized("contentText")]
		protected TextStyle _contentText;

		[Serialized("noteText")]
		protected TextStyle _noteText;

		[Serialized("borderLine")]
		protected LineStyle _borderLine;

		[Serialized("gridLine")]
		protected LineStyle _gridLine;

		/// <summary>
		/// _autosize and _headerOnBtm have no initializer and start false. The title, note, header,
		/// unconnected pin/wire and auto-fit flags below start true.
		/// </summary>
		[Serialized("autosize")]
		protected bool _autosize;

		[Serialized("hdnbtm")]
		protected bool _headerOnBtm;

		/// <summary>
		/// Key for the UvpClassInfo lookups in DecorationContextType and ShowProperty. Changing it
		/// changes which options the property grid shows.
		/// </summary>
		[Serialized("uvcName")]
		protected string _uvcName = String.Empty;

		[Serialized("useTitle")]
		protected bool _useTitle = true;

		[Serialized("useNote")]
		protected bool _useNote = true;

		[Serialized("useHeader")]
		protected bool _useHeader = true;

		[Serialized("showUnconnectedWires")]
		protected bool _showUnconnectedWires = true;

		[Serialized("showUnconnectedPins")]
		protected bool _showUnconnectedPins = true;

		[Serialized("afit")]
		protected bool _autoFit = true;

		#endregion Fields

		

		#region Public Section

		#region Properties

		public string UvcName
		{
			get => _uvcName;
			set => _uvcName = value;
		}

		/// <summary>
		/// The class is looked up by name on every read. The getter returns null instead of
		/// throwing when no class matches.
		/// </summary>
		public override Type DecorationContextType
		{
			get
			{
				UvpClassInfo cln = UvpClassInfo.GetClassByName(_uvcName);
				if (cln == null)
					return null;
				return cln.Type;
			}
		}

		#region TableColumnSettings

		/// <summary>
		/// Edited through a dedicated column editor. The value can be null, as noted on the field.
		/// </summary>
		[Editable(Editor="QUADATO.Harness.AppCore.Controls.TableColumnSettingsEditor, QUADATO.Harness.AppCore",
			Name = "pgnColumns", Description = "pgdColumns", Category = "pgcStyleSet")]
		public TableColumnSettings TableColumnSettings
		{
			get => _tableColumnSettings;
			set => _tableColumnSettings = value;
		}

		#endregion TableColumnSettings

		#region TitleText
		/// <summary>
		/// TitleText and NoteText use the horizontal-alignment font picker and
		/// ApiTextStyleAlignment. ContentText and HeaderText use the plain picker and
		/// ApiTextStyleLocation.
		/// </summary>
		[ApiProperty(ApiName = "TitleText", PropertyType = "ApiTextStyleAlignment",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/TitleText/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Editor= "QUADATO.Harness.AppCore.PropGrid.PropEditors.NBTableFontPickerHorizontalAlignment",
			Name = "pgnTitleText", Description = "pgdTitleText", Category = "pgcStyleSet")]
		public TextStyle TitleText
		{
			get => _titleText;
			set => _titleText = value;
		}
		#endregion TitleText

		#region ContentText
		[ApiProperty(ApiName = "ContentText", PropertyType = "ApiTextStyleLocation",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/ContentText/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.NBTableFontPicker",
			Name = "pgnContentText", Description = "pgdContentText", Category = "pgcStyleSet")]
		public TextStyle ContentText
		{
			get => _contentText;
			set => _contentText = value;
		}
		#endregion ContentText

		#region NoteText
		[ApiProperty(ApiName = "NoteText", PropertyType = "ApiTextStyleAlignment",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/NoteText/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Editor= "QUADATO.Harness.AppCore.PropGrid.PropEditors.NBTableFontPickerHorizontalAlignment",
			Name = "pgnNoteText", Description = "pgdNoteText", Category = "pgcStyleSet")]
		public TextStyle NoteText
		{
			get => _noteText;
			set => _noteText = value;
		}
		#endregion NoteText

		#region HeaderText
		[ApiProperty(ApiName = "HeaderText", PropertyType = "ApiTextStyleLocation",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/HeaderText/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Editor="QUADATO.Harness.AppCore.PropGrid.PropEditors.NBTableFontPicker",
			Name = "pgnHeaderText", Description = "pgdHeaderText", Category = "pgcStyleSet")]
		public TextStyle HeaderText
		{
			get => _headerText;
			set => _headerText = value;
		}
		#endregion HeaderText

		#region Borderline
		/// <summary>
		/// BorderLine and GridLine share the same line editor and differ only in their default
		/// widths set in Init.
		/// </summary>
		[ApiProperty(ApiName = "BorderLine", PropertyType = "ApiLineStyle",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/BorderLine/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Editor="QUADATO.Harness.AppCore.PropGrid.PropEditors.NBTableLineEdit",
			Name = "pgnBorderLine", Description = "pgdBorderLine", Category = "pgcStyleSet")]
		public LineStyle BorderLine
		{
			get => _borderLine;
			set => _borderLine = value;
		}
		#endregion Borderline

		#region Gridline
		[ApiProperty(ApiName = "GridLine", PropertyType = "ApiLineStyle",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/GridLine/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Editor="QUADATO.Harness.AppCore.PropGrid.PropEditors.NBTableLineEdit",
			Name = "pgnGridLine", Description = "pgdGridLine", Category = "pgcStyleSet")]
		public LineStyle GridLine
		{
			get => _gridLine;
			set => _gridLine = value;
		}
		#endregion Gridline

		#region UseHeader
		[ApiProperty(ApiName = "UseHeader", PropertyType = "BooleanProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/UseHeader/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Name = "pgnUseHeader", Description = "pgdUseHeader", Category = "pgcStyleSet")]
		public bool UseHeader
		{
			get => _useHeader;
			set => _useHeader = value;
		}
		#endregion UseHeader

		#region Autosize
		[ApiProperty(ApiName = "AutoSize", PropertyType = "BooleanProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/AutoSize/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Name="pgnAutosize",  Description = "pgdAutosize", Category = "pgcStyleSet")]
		public bool Autosize
		{
			get => _autosize;
			set => _autosize = value;
		}
		#endregion Autosize

		#region UseNote
		[ApiProperty(ApiName = "UseNote", PropertyType = "BooleanProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/UseNote/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Name="pgnUseNote", Description="pgdUseNote", Category="pgcStyleSet")]
		public bool UseNote
		{
			get => _useNote;
			set => _useNote = value;
		}
		#endregion UseNote

		#region UseTitle
		[ApiProperty(ApiName = "UseTitle", PropertyType = "BooleanProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/UseTitle/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Name="pgnUseTitle", Description="pgdUseTitle", Category="pgcStyleSet")]
		public bool UseTitle
		{
			get => _useTitle;
			set => _useTitle = value;
		}
		#endregion UseTitle

		#region ShowUnconnectedWires
		/// <summary>
		/// ShowUnconnectedWires and ShowUnconnectedPins are the only properties that ShowProperty
		/// can hide.
		/// </summary>
		[ApiProperty(ApiName = "ShowUnconnectedWires", PropertyType = "BooleanProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/ShowUnconnectedWires/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration,
			ApiClassNames = new[] { "ConnectableObjectTableSetting" })]
		[Editable(Name = "pgnShowUnconnectedWires", Description = "pgdShowUnconnectedWires", Category = "pgcStyleSet")]
		public bool ShowUnconnectedWires
		{
			get => _showUnconnectedWires;
			set => _showUnconnectedWires = value;
		}
		#endregion ShowUnconnectedWires

		#region ShowUnconnectedPins
		[ApiProperty(ApiName = "ShowUnconnectedPins", PropertyType = "BooleanProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/ShowUnconnectedPins/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration,
			ApiClassNames = new[] { "ConnectableObjectTableSetting" })]
		[Editable(Name = "pgnShowUnconnectedPins", Description = "pgdShowUnconnectedPins", Category = "pgcStyleSet")]
		public bool ShowUnconnectedPins
		{
			get => _showUnconnectedPins;
			set => _showUnconnectedPins = value;
		}
		#endregion ShowUnconnectedPins

		#region HeaderOnBottom
		[ApiProperty(ApiName = "HeaderOnBottom", PropertyType = "BooleanProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/HeaderOnBottom/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Name = "pgnShowHeaderOnBottom", Description = "pgdShowHeaderOnBottom", Category = "pgcStyleSet")]
		public bool HeaderOnBottom
		{
			get => _headerOnBtm;
			set => _headerOnBtm = value;
		}
		#endregion HeaderOnBottom

		#region AutoFit
		[ApiProperty(ApiName = "AutoFit", PropertyType = "BooleanProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/AutoFit/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration, InheritThis = false)]
		[Editable(Name = "pgnAutoFit", Description = "pgdAutoFit", Category = "pgcStyleSet")]
		public bool AutoFit
		{
			get => _autoFit;
			set => _autoFit = value;
		}
		#endregion AutoFit

		#endregion Properties

		#region Methods

		#region CloneMe
		public override object Clone()
		{
			// The copy starts from the name-only constructor, so its columns and styles come
			// entirely from CloneMe below.
			var item = new TableDisplayConfigurationSettings(_uvcName);
			return this.CloneMe(item);
		}

		public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
		{
			// Precondition: item must be a TableDisplayConfigurationSettings. Otherwise the cast
			// yields null and the first assignment throws.
			var it = item as TableDisplayConfigurationSettings;
			// Each part that is null here is skipped rather than copied, so the target keeps
			// whatever value it already held for that part.
			if (_tableColumnSettings != null)
			{
				it.TableColumnSettings = _tableColumnSettings.Clone();
			}

			if (_titleText != null)
			{
				it.TitleText = _titleText.Clone();
			}

			if (_noteText != null)
			{
				it.NoteText = _noteText.Clone();
			}

			if (_headerText != null)
			{
				it.HeaderText = _headerText.Clone();
			}

			if (_contentText != null)
			{
				it.ContentText = _contentText.Clone();
			}

			if (_borderLine != null)
			{
				it.BorderLine = _borderLine.Clone();
			}

			if (_gridLine != null)
			{
				it.GridLine = _gridLine.Clone();
			}
			// The flags are plain values and are copied unconditionally, whatever their state.
			it.UseHeader = _useHeader;
			it.UseNote = _useNote;
			it.UseTitle = _useTitle;
			it.Autosize = _autosize;
			it.ShowUnconnectedPins = _showUnconnectedPins;
			it.ShowUnconnectedWires = _showUnconnectedWires;
			it.HeaderOnBottom = _headerOnBtm;
			it.AutoFit = _autoFit;

			// The base copies its own state onto the same target, and its result is returned.
			return base.CloneMe(it);
		}
		#endregion CloneMe
		/// <summary>
		/// ShowProperty returns true for every property name except ShowUnconnectedPins and
		/// ShowUnconnectedWires. Those two show only when _uvcName resolves to OccNConnectorTable
		/// or OccNBaseComponentTable. Example: a table whose name resolves to some other occurrence
		/// type hides both, and so does a name that resolves to no class.
		/// </summary>
		public virtual bool ShowProperty(string name)
		{
			if (name == "ShowUnconnectedPins" || name == "ShowUnconnectedWires")
			{
				var cln = UvpClassInfo.GetClassByName(_uvcName);
				if (cln == null)
					return false;
				// The check is exact type equality, so a subclass of either table type also hides
				// the two properties.
				if (cln.Type != typeof(OccNConnectorTable) && cln.Type != typeof(OccNBaseComponentTable))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// No category is ever hidden.
		/// </summary>
		public virtual bool ShowPropertiesCategory(string name)
		{
			return true;
		}

		/// <summary>
		/// Every attribute is returned unchanged, whatever the property name.
		/// </summary>
		public Core.Attributes.EditableAttribute AlterAttribute(Core.Attributes.EditableAttribute originalValue, string name)
		{
			return originalValue;
		}

		/// <summary>
		/// UpdateColumns works in two steps. For versions below 10.5 it renames LibName columns to
		/// PartNumber, first dropping an existing PartNumber column so the name is not duplicated.
		/// Then, for every version, it adds each default column whose name is missing, with false
		/// and SORT_NONE.
		/// </summary>
		public void UpdateColumns(TableColumns newDefaultColumns, Version compatibilityVersion)
		{
			// Version(10, 5) has no build part, so it sorts below 10.5.0. For example, 10.4 and
			// 9.9 take this branch, while 10.5 and 10.5.1 skip it.
			if (compatibilityVersion < new Version(10, 5))
			{
				// If several columns have the Text PartNumber, only the last one found is
				// remembered and removed.
				StringBoolStringTriple toRemove = null;
				foreach (StringBoolStringTriple col in _tableColumnSettings)
				{
					if (col.Text == "PartNumber")
					{
						toRemove = col;
					}
				}

				// Walks a ToList snapshot so that Remove can change _tableColumnSettings while the
				// loop runs.
				foreach (StringBoolStringTriple col in _tableColumnSettings.ToList())
				{
					if (col.Text == "LibName")
					{
						if (toRemove != null)
						{
							_tableColumnSettings.Remove(toRemove);
						}
						// Example: columns [LibName, PartNumber] become a single PartNumber
						// column, which is the former LibName entry with its bool and sort values
						// kept.
						col.Text = "PartNumber";
					}
				}
			}
			// Runs for every version, so any default column not yet present by name is added with
			// false and SORT_NONE.
			foreach (TableColumnSetting tcs in newDefaultColumns)
			{
				// Matching uses string.Equals on Text against tcs.Name, which is ordinal and
				// case-sensitive, so "partnumber" does not match "PartNumber". A column with null
				// Text throws here.
				if (!_tableColumnSettings.Any(sb => sb.Text.Equals(tcs.Name)))
				{
					_tableColumnSettings.Add(new StringBoolStringTriple(tcs.Name, false, StringBoolStringTriple.SORT_NONE));
				}
			}
		}
		#endregion Methods

		

		#endregion Public Section
	}
}
