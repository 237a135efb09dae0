/*
 * Carries a pin of type T together with a connector, a connector assembly name and a PinInfo, all
 * as settable properties.
 */
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.Interfaces
{
    public class ReplacePinInfo<T>
    {
        public T OriginalPin { get; set; }
        public ConnectorBase ConnectorBase { get; set; }
        public string ConnectorAsmName { get; set; }
        public PinInfo Pin { get; set; }
    }
}
