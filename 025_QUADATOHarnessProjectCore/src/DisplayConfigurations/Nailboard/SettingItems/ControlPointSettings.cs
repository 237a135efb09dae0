/*
 * Stores display settings for nailboard control points by adding one serialized flag,
 * UpdateRoundBendRadius, on top of the inherited point settings. Init and CloneMe each handle that
 * flag and then defer to the base class for everything else.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	/// <summary>
	/// Class containing settings for nailboard <see cref = "IControlPoint" />s
	/// </summary>
	[ApiClass(ApiName = "ControlPointNbSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[SerializedClass("controlPointSettings")]
	public class ControlPointSettings : PointSettingsItem
	{
		#region Protected fields
		/// <summary>
		/// Control of display of rounded bend radii
		/// </summary>
		[SerializedAttribute("UpdateRoundBendRadius")]
		protected bool _updateRoundBendRadius;
		#endregion Protected fields

		/// <inheritdoc />
		public override void Init()
		{
			// Base defaults are set first, so this class's reset is applied after them.
			base.Init();
			_updateRoundBendRadius = false;
		}

		/// <inheritdoc />
		public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
		{
			(item as ControlPointSettings).UpdateRoundBendRadius = _updateRoundBendRadius;
			// The flag has already been copied, so the base clone returns an item that has both
			// the inherited and the local settings. The item must be a ControlPointSettings, or
			// the cast above yields null and the copy throws.
			return base.CloneMe(item);
		}

		/// <summary>
		/// Gets or sets the rounded bend radii value.
		/// </summary>
		[ApiProperty(ApiName = "RoundBendingRadii", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/RoundBendingRadii/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
		[SettingsAttribute(Name = "pgnRoundBendRadius", Description = "pgdRoundBendRadius", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
		public bool UpdateRoundBendRadius
		{
			// The getter and setter work on the same field that serialization and CloneMe use, and
			// they do no validation.
			get { return _updateRoundBendRadius; }
			set { _updateRoundBendRadius = value; }
		}
	}
}
