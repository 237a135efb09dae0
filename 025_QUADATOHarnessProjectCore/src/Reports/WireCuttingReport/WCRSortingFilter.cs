/*
 * Bundling and sorting options for the export. SortByProperty is a public field and stays null
 * until assigned.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    public class WCRSortingFilter {
        public int MaxWireCountPerBundle { get; set; }
        public bool BundleUpByWireType { get; set; }
        public float MaxBundleCrossSizeSum { get; set; }
        public List<string> SortByProperty;
    }
}
