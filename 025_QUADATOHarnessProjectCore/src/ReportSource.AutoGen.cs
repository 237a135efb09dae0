/*
 * Describes one report source. It adds nothing to the base record, and ReportSourceList judges its
 * freshness through FlexReport.IsUpToDate.
 */
using QUADATO.Harness.Common.Persistence;
using System;

namespace QUADATO.Harness.ProjectCore
{
  [Serializable]
  [SerializedClass("reportsource")]
    public class ReportSource : BaseDataSource
    {
        public ReportSource()
        {
        }

        /// <summary>
        /// elConfigId defaults to null, so a list of such sources can report a null
        /// ElectricalConfigurationID.
        /// </summary>
        public ReportSource(string reportedObjectID, string reportedObjectName, DerivationSourceDataType type,
            string parentID, string parentName, DerivationSourceDataType parentType, string elConfigId = null)
            : base(reportedObjectID, reportedObjectName, type, parentID, parentName, parentType, elConfigId)
        {
        }

        public ReportSource(string reportedObjectID, string reportedObjectName, DerivationSourceDataType type)
                : base(reportedObjectID, reportedObjectName, type)
        {
        }
    }

}
