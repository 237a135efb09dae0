/*
 * A serializable harness report formatter ("repfhs"). It keeps the shared exportable group-master
 * behaviour and adds three P8 columns to the optional column set.
 */
namespace QUADATO.Harness.ProjectCore.Report
{
    using System;
    using System.Collections.Generic;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.ProjectCore.Reports.Formaters.Editors;

    [Serializable]
    [SerializedClass("repfhs")]
    public class ReportFormaterHarnesses : ReportFormaterExportableGroupMasterBase
    {
        public ReportFormaterHarnesses()
            : base()
        {
            
        }

        public ReportFormaterHarnesses(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting)
            : base(repEntries, sortType, allowSorting)
        {
        }

        /// <summary>
        /// The three P8 columns (full DT, displayed DT and function text) come after the base
        /// class's optional columns and are marked not user-defined. They are not part of the
        /// default columns.
        /// </summary>
        public override List<ReportColumn> CreateNonDefaultColumns()
        {
            List<ReportColumn> cols = base.CreateNonDefaultColumns();
            
            cols.Add(ReportFormater.CreateReportColumn("P8FullDT", false));
            cols.Add(ReportFormater.CreateReportColumn("P8DisplayedDT", false));
            cols.Add(ReportFormater.CreateReportColumn("P8FunctionText", false));

            return cols;
        }
    }
}
