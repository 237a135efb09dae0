/*
 * Target units for lengths, diameters and cross sections, plus the number of digits kept for each
 * of those values and for stripping lengths.
 */
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    public class WCRUnits {
        public UNIT LengthUnit { get; set; }
        public UNIT DiameterUnit { get; set; }
        public UNIT CrossSectionUnit { get; set; }
        public int ValidDigitsLength { get; set; }
        public int ValidDigitsDiameter { get; set; }
        public int ValidDigitsStrippingLength { get; set; }
        public int ValidDigitsCrossSection { get; set; }
    }
}
