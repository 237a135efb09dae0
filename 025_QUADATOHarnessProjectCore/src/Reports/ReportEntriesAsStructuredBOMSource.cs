/*
 * A list of report entries tagged with the external group name, source id and source name they
 * were collected under. The constructor copies the given entries into the list and fixes the
 * external group name, while the source id and name can be changed later. Parts returns the list
 * itself, so later edits to the list show through it.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Reports
{
    public class ReportEntriesAsStructuredBOMSource : List<QUADATO.Harness.ProjectCore.Report.BaseReportEntry>
    {
        private string _externalGroupName;

        private string _sourceID;

        private string _sourceName;

        public string ExternalGroupName => _externalGroupName;

        public IEnumerable<QUADATO.Harness.ProjectCore.Report.BaseReportEntry> Parts => this;

        public string SourceId
        {
            get
            {
                return _sourceID;
            }
            set
            {
                _sourceID = value;
            }
        }

        public string SourceName
        {
            get
            {
                return _sourceName;
            }
            set
            {
                _sourceName = value;
            }
        }

        public ReportEntriesAsStructuredBOMSource(IEnumerable<QUADATO.Harness.ProjectCore.Report.BaseReportEntry> source, string externalGroupName, string sourceID, string sourceName)
            : base(source)
        {
            _externalGroupName = externalGroupName;
            _sourceID = sourceID;
            _sourceName = sourceName;
        }
    }
}
