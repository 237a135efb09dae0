using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	/// <summary>
	/// Class containing settings for channel hatches.
	/// </summary>
	[ApiClass(ApiName = "OrganizerHatchSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[SerializedClass("channelSettings")]
	public class ChannelSettings : DisplayConfigurationSettingsItem
	{
		#region Protected fields
		/// <summary>
		/// Control the override of the pattern
		/// </summary>
		[SerializedAttribute("override")]
		protected bool _override = false;

		/// <summary>
		/// Pattern used for the graphic representation of an item
		/// </summary>
		[SerializedAttribute("pat")]
		protected Pattern _pattern = null;

		/// <summary>
		/// Color of the item
		/// </summary>
		[SerializedAttribute("color")]
		private FlexColor _color = FlexColor.Invalid;


		#endregion Protected fields

		/// <summary>
		/// Constructor.
		/// </summary>
		public ChannelSettings() : base()
		{
			//Convert old display setting from _override to Override.
			this.AddRemovedField("Override", typeof(bool), delegate (object value) { Override = (bool)value; }, null);

			//Convert old display setting from _overridePattern to OverridePattern.
			this.AddRemovedField("OverridePattern", typeof(AppearanceEditData), delegate (object value) { OverridePattern = (AppearanceEditData)value; }, null);

			//Convert old display setting from _overridePattern to OverridePattern.
			this.AddRemovedField("overridePattern", typeof(AppearanceEditData), delegate (object value) { OverridePattern = (AppearanceEditData)value; }, null);

			//Convert old display setting from _color to Color.
			this.AddRemovedField("Color", typeof(FlexColor), delegate (object value) { Color = (FlexColor)value; }, null);
		}

		/// <inheritdoc />
		public override void Init()
		{
			// Only this class's three fields are reset here; the pattern is cleared so that the
			// hatch starts without an override pattern.
			_override = false;
			_pattern = null;
			_color = FlexColor.Black;
		}
		
		/// <inheritdoc />
		public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
		{
			(item as ChannelSettings).SetPattern(_pattern);
			(item as ChannelSettings).Override = _override;
			(item as ChannelSettings).Color = _color;

			// All of the state in this class is copied by the three assignments above, and the
			// target is returned after them.
			return item as ChannelSettings;
		}

		/// <summary>
		/// Set if the default color and pattern will be overridden.
		/// </summary>
		[ApiProperty(ApiName = "HatchOverride", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/HatchOverride/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
		[EditableAttribute(Name = "pgnPatternOverride", Description = "pgdPatternOverride", Category = "pgcStyleSet")]
		public bool Override
		{
			get { return _override; }
			set { _override = value; }
		}

		/// <summary>
		/// Gets or sets the pattern used to fill up the shape 
		/// </summary>
		[EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio",
			Name = "pgnFillPattern", Description = "pgdFillPattern", Category = "pgcStyleSet")]
		[ForceLoad]
		public AppearanceEditData OverridePattern
		{
			// Each read wraps the current pattern in a new AppearanceEditData, so changing the
			// returned object has no effect until it is assigned back.
			get { return new AppearanceEditData { Override = _pattern }; }
			// A null value, or an override that is not a Pattern, clears the pattern.
			set { _pattern = (value != null) ? value.Override as Pattern : null; }
		}

		/// <summary>
		/// Gets or sets the color for the hatch
		/// </summary>
		public FlexColor Color
		{
			// This property has no editor or API attribute; besides code, it is set through the
			// conversion of the legacy "Color" field in the constructor.
			get { return _color; }
			set { _color = value; }
		}

		/// <summary>
		/// Metod to set the pattern.
		/// </summary>
		public void SetPattern(Pattern patern)
		{
			// The pattern is stored as a clone, so the source and the target of CloneMe never
			// share one Pattern instance; null clears the pattern.
			_pattern = (patern != null) ? patern.CloneAs<Pattern>() : null;
		}
	}
}
