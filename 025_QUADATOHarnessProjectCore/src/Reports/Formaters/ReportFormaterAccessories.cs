/*
 * Formater for the accessory report, built on the BOM formater. It keeps that formater's default
 * columns and adds a "PartOf" column right after "OccName". SetData lets callers replace the
 * entries directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.ProjectCore.Reports.Formaters
{
    /// <summary>
    /// Report formater for accessory report
    /// </summary>
    [Serializable()]
    [SerializedClassAttribute("repfracc")]
    public class ReportFormaterAccessories : ReportFormaterBOM
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        public ReportFormaterAccessories()
        {
            // A formater built with the default constructor starts non-aggregated.
            _aggregated = false;
        }
        /// <summary>
        /// User defined ctor
        /// </summary>
        public ReportFormaterAccessories(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting, bool aggregated) : base(repEntries, sortType, allowSorting, aggregated)
        {
            // The flag is stored before Init so that Init sees the requested aggregation.
            _aggregated = aggregated;
            Init();
        }
        /// <summary>
        /// Default columns creation
        /// </summary>
        /// <returns></returns>
        public override List<ReportColumn> CreateDefaultColumns()
        {
            List<ReportColumn> repCols = base.CreateDefaultColumns();

            ReportColumn occIDCol = CreateReportColumn("PartOf", false);
            // If "OccName" sits at index 2, "PartOf" goes to index 3; if it is absent, FindIndex
            // returns -1 and the column is appended at the end.
            int index = repCols.FindIndex(column => column.ID == "OccName");
            if (index >= 0)
                repCols.Insert(index + 1, occIDCol);
            else
                repCols.Add(occIDCol);

            return repCols;
        }

        public void SetData(IEnumerable<BaseReportEntry> entries)
        {
            // ToList enumerates the sequence once and replaces the whole entry list, so the
            // formater does not hold the caller's enumerable.
            _reportEntries = entries.ToList();
        }
    }
}
