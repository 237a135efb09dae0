using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ConfigAdapters;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers;

using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.CadCabel;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Komax;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Schleuniger;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Metzner;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    /// <summary>
    /// Maps a machine type to its transformer and its config adapter; a new machine type must be
    /// added to both switches.
    /// </summary>
    public static class WCRFactory {
        /// <summary>
        /// Creates a new technology specific wire cutting report transformer.
        /// </summary>
        /// <param name="type">The type you want to get the transformer for. Just set the Machine.MachineType property.</param>
        /// <param name="config">The configuration, as returned by the config adapter.</param>
        /// <returns>The correct transformer or null if an unsupported machine type was given. </returns>
        public static TransformerBase GetTransformer(WCRMachineType type, WCRConfig config) {
            // Unknown types fall through and return null, so callers must check the result before
            // use.
            switch(type) {
                case WCRMachineType.KOMAX:
                    return new KomaxTransformer(config);
                case WCRMachineType.CadCabel:
                    return new CadCabelTransformer(config);
                case WCRMachineType.Schleuniger:
                    return new SchleunigerTransformer(config);
                case WCRMachineType.Metzner:
                    return new MetznerTransformer(config);
            }
            return null;
        }

        /// <summary>
        /// Gets the configuration adapter for further sets
        /// </summary>
        /// <param name="type">The type you want to get the config adapter for. Just set the Machine.MachineType property.</param>
        /// <returns>The correct config adapter or null if an unsupported machine type was given.</returns>
        public static ConfigAdapters.WCRConfigAdapterBase GetConfigurationAdapter(WCRMachineType type) {
            // The adapter turns the deserialized XML config into a WCRConfig; LoadFromXML calls
            // GetConfig on the result without a null check, so an unlisted type fails there.
            switch(type) {
                case WCRMachineType.KOMAX:
                    return new WCRConfigAdapterKomax();
                case WCRMachineType.Metzner:
                    return new WCRConfigAdapterMetzner();
                case WCRMachineType.CadCabel:
                    return new WCRConfigAdapterCadCabel();
                case WCRMachineType.Schleuniger:
                    return new WCRConfigAdapterSchleuniger();
            }
            return null;
        }
    }
}
