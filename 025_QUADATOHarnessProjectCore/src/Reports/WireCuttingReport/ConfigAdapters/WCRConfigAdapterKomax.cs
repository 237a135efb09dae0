/*
 * Builds the wire-cutting report configuration for a Komax machine from the loaded XML
 * configuration. GetConfig checks that the XML item is a Komax and starts from the configuration
 * produced by WCRConfigAdapterBase. It then sets the limits, property mapping and machine type
 * from the Komax values. It also attaches a Komax-specific translation config, filled from the XML
 * key translation pairs. The mapping override adds ten Komax-specific keys on top of the base
 * entries.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ConfigAdapters
{
    public class WCRConfigAdapterKomax : WCRConfigAdapterBase
    {
        public override WCRConfig GetConfig(WireCuttingConfig xmlConfig)
        {
            var komax = xmlConfig.Item as Komax;
            // A non-Komax item makes the 'as' cast yield null, so this check has to run before
            // komax is used below.
            RedPillMod.Assert(komax != null, "dev.user", "Loaded configuration is not for KOMAX !");

            var config = base.GetConfig(xmlConfig);
            config.LimitsOptions = GetLimits(komax);
            config.PropertyMapping = GetMapping(komax);
            config.MachineType = WCRMachineType.KOMAX;
            // The key translation table goes into MachineSpecific, because the shared WCRConfig
            // fields have no place for it.
            config.MachineSpecific = GetKeyDictionary(komax);

            return config;
        }

        /// <summary>
        /// The bundling side and the three offsets are ints, so they are turned into strings before
        /// mapping; an offset of 5 is mapped as "5".
        /// </summary>
        protected override WCRMapping GetMapping(CommonMachine komax)
        {
            var mapping = base.GetMapping(komax);
            var customMapping = ((Komax)komax).Mapping;
            mapping.AddPropertyMapping("Article_bundlingSide", GetMapping(customMapping.ArticleBundlingSide.ToString()));
            mapping.AddPropertyMapping("LeadSet_font", GetMapping(customMapping.LeadSetFont));
            mapping.AddPropertyMapping("Marking_textBegin", GetMapping(customMapping.MarkingTextBegin));
            mapping.AddPropertyMapping("Marking_textEndless", GetMapping(customMapping.MarkingTextEndless));
            mapping.AddPropertyMapping("Marking_textEnd", GetMapping(customMapping.MarkingTextEnd));
            mapping.AddPropertyMapping("Marking_textBeginOffset", GetMapping(customMapping.MarkingTextBeginOffset.ToString()));
            mapping.AddPropertyMapping("Marking_textEndlessOffset", GetMapping(customMapping.MarkingTextEndlessOffset.ToString()));
            mapping.AddPropertyMapping("Marking_textEndOffset", GetMapping(customMapping.MarkingTextEndOffset.ToString()));
            mapping.AddPropertyMapping("Seal_name_start", GetMapping(customMapping.SealNameStart));
            mapping.AddPropertyMapping("Seal_name_end", GetMapping(customMapping.SealNameEnd));
            return mapping;
        }

        /// <summary>
        /// Copies the XML limits unchanged and does no range checking.
        /// </summary>
        private WCRLimits GetLimits(Komax komax)
        {
            return new WCRLimits
            {
                MinimalLength = komax.Limits.MinWireLength,
                MaximalLength = komax.Limits.MaxWireLength,
                MaximalCoreSize = komax.Limits.MaxCrossSection
            };
        }

        /// <summary>
        /// EmptyIfNull means a missing KeyTranslation element gives an empty KomaxConfig instead of
        /// failing. Pairs are added in the order they appear in the XML.
        /// </summary>
        private IMachineConfig GetKeyDictionary(Komax komax)
        {
            var komaxConfig = new KomaxConfig();
            komax.KeyTranslation.EmptyIfNull().ForEach(pair => komaxConfig.AddTranslationPair(pair.From, pair.To));
            return komaxConfig;
        }
    }
}
