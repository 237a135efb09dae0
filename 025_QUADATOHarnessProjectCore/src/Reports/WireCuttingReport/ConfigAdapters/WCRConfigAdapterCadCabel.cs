/*
 * Builds the wire-cutting report configuration for a CadCabel machine from the loaded XML
 * configuration. GetConfig checks that the XML item is a CadCabel and starts from the
 * configuration produced by the wire-ends base adapter. It then replaces the file options, limits,
 * property mapping and machine type with CadCabel values. The mapping override extends the base
 * mapping with four CadCabel-specific keys.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ConfigAdapters
{
    public class WCRConfigAdapterCadCabel : WCRConfigAdapterWireEndsBase
    {
        public override WCRConfig GetConfig(WireCuttingConfig xmlConfig)
        {
            var cadCabel = xmlConfig.Item as CadCabel;
            // A non-CadCabel item makes the 'as' cast yield null, so this check has to run before
            // cadCabel is dereferenced below.
            RedPillMod.Assert(cadCabel != null, "dev.user", "Loaded configuration is not for KOMAX !");

            var config = base.GetConfig(xmlConfig);
            config.FileOptions = new WCRFileIOConfig(GetMapping(cadCabel.FileName));
            config.LimitsOptions = GetLimits(cadCabel);
            // Dispatches to this class's override, so the result holds the base entries plus the
            // CadCabel keys.
            config.PropertyMapping = GetMapping(cadCabel);
            config.MachineType = WCRMachineType.CadCabel;

            return config;
        }

        /// <summary>
        /// The cast below assumes the caller passes a CadCabel, as GetConfig does after its check.
        /// </summary>
        protected override WCRMapping GetMapping(CommonMachine cadCabel)
        {
            var mapping = base.GetMapping(cadCabel);
            var customMapping = ((CadCabel)cadCabel).Mapping;
            mapping.AddPropertyMapping("CableCode", GetMapping(customMapping.CableCode));
            mapping.AddPropertyMapping("BundleID", GetMapping(customMapping.BundleID));
            mapping.AddPropertyMapping("WireType", GetMapping(customMapping.WireType));
            mapping.AddPropertyMapping("InternalID", GetMapping(customMapping.InternalID));

            return mapping;
        }

        /// <summary>
        /// Copies the XML limits unchanged and does no range checking.
        /// </summary>
        private WCRLimits GetLimits(CadCabel cadCabel)
        {
            return new WCRLimits
            {
                MinimalLength = cadCabel.Limits.MinWireLength,
                MaximalLength = cadCabel.Limits.MaxWireLength,
                MaximalCoreSize = cadCabel.Limits.MaxCrossSection
            };
        }
    }
}
