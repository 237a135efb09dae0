/*
 * Component symbol settings whose decorations use OccNFuseSymbol as their context, persisted under
 * fuseSymbolSettings.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems
{
    [SerializedClass("fuseSymbolSettings")]
	public class FuseSymbolSettings : BaseComponentSymbolSettings
	{
		public override System.Type DecorationContextType => typeof(OccNFuseSymbol);
	}
}
