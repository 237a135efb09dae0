/*
 * Component symbol settings whose decorations use OccNLightSymbol as their context, persisted
 * under the serialized class name given below.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems
{
    [SerializedClass("ligthSymbolSettings")]
	public class LightSymbolSettings : BaseComponentSymbolSettings
	{
        public override System.Type DecorationContextType => typeof(OccNLightSymbol);
	}
}
