/*
 * Exporter input: the groups whose parts are exported, plus the main name written into every CSV
 * row and the XML.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;

namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM
{
    public class StructuredBomData
    {
        #region Epis Sources

        public StructuredBOMGroupList Sources { get; set; }
        public string ExternalMainName { get; set; }
        #endregion Epis Sources
    }
}
