using System;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.Controls.Interfaces;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	/// <summary>
	/// Class containing settings for connectable symbols in the nailboard.
	/// This class is to be shown in property grid for connector symbols in the Nailboard.
	/// </summary>
	[ApiClass(ApiName = "ConnectableObjectSymbolSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[SerializedClass("connectorSymbolSettings")]
	public class ConnectorSymbolSettings : DecorablePlaceableSettingsItem, IStylePlaceableDefinition
	{
		#region Protected fields
		/// <summary>
		/// Control display of pins inside the connectable symbol
		/// </summary>
		[SerializedAttribute("phvis")]
		protected bool _pins2DVisible = false;
		#endregion Protected fields

		/// <summary>
		/// Sets the connector symbols default values
		/// </summary>
		public ConnectorSymbolSettings() : base()
		{
		}

		/// <inheritdoc />
		public override void Init()
		{
			// The base placeable defaults are applied first, then the pins are hidden by default.
			base.Init();
			_pins2DVisible = false;
		}

		/// <inheritdoc />
		public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
		{
			(item as ConnectorSymbolSettings)._pins2DVisible = _pins2DVisible;
			// The pin flag is copied onto the target before the base copy runs, and the base
			// result is returned.
			return base.CloneMe(item);
		}

		/// <summary>
		/// Gets or sets pins 2D visible settings.
		/// This method is required for the settings property grid.
		/// </summary>
		[ApiProperty(ApiName = "Pins2DVisible", PropertyType = "BooleanProperty", DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath = "docs/members[@name=\"DisplayConfigurations\"]/Pins2DVisible/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
		[EditableAttribute(Name = "pgn2DPinVisible", Description = "pgd2DPinVisible", Category = "pgcStyleSet")]
		public bool Pins2DVisible
		{
			// This flag only controls whether pins are drawn inside the connector symbol; it is
			// serialized under "phvis".
			get { return _pins2DVisible; }
			set { _pins2DVisible = value; }
		}

		/// <inheritdoc />
		public override Type DecorationContextType { get { return typeof(OccNConnectorSymbol); } }
	}
}
