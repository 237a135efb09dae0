/*
 * Optional length and core-size limits. Each is nullable, so an unset limit differs from zero. The
 * Schleuniger variant adds two text offsets.
 */
namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    public class WCRLimits {
        public float? MinimalLength { get; set; }
        public float? MaximalLength { get; set; }
        public float? MaximalCoreSize { get; set; }
        public float? EndlessTextMinimalLength { get; set; }
    }

    public class WCRSchleunigerLimits : WCRLimits {
        public float? EndlessTextOffset { get; set; }
        public float? ImprintTextOffset { get; set; }
    }
}
