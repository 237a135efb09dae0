using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	/// <summary>
	/// Class containing settings for nailboard <see cref = "IFanInPin" />s
	/// </summary>
	[ApiClass(ApiName = "FanInPinNbSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[SerializedClass("fanInPinSettings")]
	public class FanInPinSettings : PointSettingsItem
	{
	}
}
