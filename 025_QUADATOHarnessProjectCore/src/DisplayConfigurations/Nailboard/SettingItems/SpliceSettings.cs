using System;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	/// <summary>
	/// Class containing settings for nailboard <see cref="IUVPNBSplice"/>s.
	/// </summary>
	[SerializedClass("spliceSettings")]
	public class SpliceSettings : DecorablePointSettingsItem
	{
		/// <summary>
		/// Sets the splice default values
		/// </summary>
		public SpliceSettings()
		{
		}

		/// <inheritdoc />
		public override Type DecorationContextType { get { return typeof(IUVPNBSplice); } }
	}
}
