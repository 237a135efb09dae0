/*
 * A serializable cable-unit report formatter ("repfcUnits") that adds nothing of its own. Its
 * columns, grouping flag and editor come from ReportFormaterExportableGroupMasterBase.
 */
namespace QUADATO.Harness.ProjectCore.Report
{
    using System;
    using System.Collections.Generic;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.ProjectCore.Reports.Formaters.Editors;

    [Serializable]
    [SerializedClass("repfcUnits")]
    public class ReportFormaterCableUnits : ReportFormaterExportableGroupMasterBase
    {
        public ReportFormaterCableUnits():
            base()
        {
            
        }

        /// <summary>
        /// Unlike the parameterless constructor, this path runs the base class's Init.
        /// </summary>
        public ReportFormaterCableUnits(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting)
            : base(repEntries, sortType, allowSorting)
        {
        }
    }
}
