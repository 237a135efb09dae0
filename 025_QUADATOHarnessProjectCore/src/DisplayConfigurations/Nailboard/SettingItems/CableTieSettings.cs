using System;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	/// <summary>
	/// Class containing settings for nailboard <see cref="IUVPNBTie"/>s.
	/// </summary>
	[ApiClass(ApiName = "CableTieNbSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[SerializedClass("cableTieSettings")]
	public class CableTieSettings : DecorablePointSettingsItem
	{
		/// <summary>
		/// Sets the cable tie default values
		/// </summary>
		public CableTieSettings()
		{
			// Convert old display setting from _show to _place.
			this.AddRemovedField("show", typeof(bool), delegate(object value) { _place = (bool)value; }, null);
		}

		/// <inheritdoc />
		public override Type DecorationContextType { get { return typeof(IUVPNBTie); } }
	}
}
