/*
 * Holds the settings shared by component symbol display items, adding a serialized flag for 2D pin
 * visibility to a decorable, placeable settings item. Init runs the base initialisation first and
 * then clears _place, so these symbols start unplaced. CloneMe copies the pin flag onto the target
 * before handing it to the base clone.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Controls.Interfaces;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	[ApiClass(ApiName = "BaseSpecialComponentSymbolSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration)]
	public abstract class BaseComponentSymbolSettings : DecorablePlaceableSettingsItem, IStylePlaceableDefinition
	{
		#region Constructors

		public override void Init()
		{
			base.Init();
			// This runs after base.Init, so false wins over any value the base set for _place.
			_place = false;
		}

		public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
		{
			(item as BaseComponentSymbolSettings)._pins2DVisible = _pins2DVisible;
			return base.CloneMe(item);
		}

		#endregion Constructors

		#region Fields

		/// <summary>
		/// Backing field for Pins2DVisible, persisted under the key "phvis".
		/// </summary>
		[Serialized("phvis")]
		protected bool _pins2DVisible;

		#endregion Fields

		#region Public Section

		#region Properties

		[ApiProperty(ApiName = "Pins2DVisible", PropertyType = "BooleanProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/Pins2DVisible/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration)]
		[Editable(Name = "pgn2DPinVisible", Description = "pgd2DPinVisible", Category = "pgcStyleSet")]
		public bool Pins2DVisible
		{
			get => _pins2DVisible;
			set => _pins2DVisible = value;
		}
		#endregion Properties

		#endregion Public Section

		#region Non-Public Section

		#region Constructors

		/// <summary>
		/// The class is abstract, so only subclasses run this. It sets nothing and leaves the
		/// defaults to Init.
		/// </summary>
		protected BaseComponentSymbolSettings()
		{
		}

		#endregion Constructors

		#endregion Non-Public Section
	}
}
