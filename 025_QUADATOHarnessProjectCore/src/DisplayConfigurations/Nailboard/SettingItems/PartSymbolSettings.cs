using System;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	/// <summary>
	/// Class containing settings for UVPNB parts (symbols under <see cref="IUVPNBPart"/>)
	/// </summary>
	[SerializedClass("partSymbolSettings")]
	[ApiClass(ApiName = "PartSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	public class PartSymbolSettings : DecorableSettingsItem
	{
		/// <summary>
		/// create settings container for UVPNB part
		/// </summary>
		public PartSymbolSettings() : base() { }

		/// <inheritdoc />
		public override Type DecorationContextType { get { return typeof(IUVPNBPart); } }
	}
}
