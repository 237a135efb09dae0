/*
 * A shared base for harness and cable-unit report formatters. It adds a serialized
 * group-by-part-number flag and a fixed set of default columns. It also opens a dedicated editor
 * form and suppresses the base class's wire-harness cable-unit columns. Only the constructor that
 * takes entries calls Init.
 */
namespace QUADATO.Harness.ProjectCore.Report
{
    using System;
    using System.Collections.Generic;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.ProjectCore.Reports.Formaters.Editors;

    /// <summary>
    /// Base class for Harness and Cable Unit report formaters
    /// </summary>
    [Serializable]
    [SerializedClass("repformatermb")]
    public abstract class ReportFormaterExportableGroupMasterBase : ReportFormater
    {
        /// <summary>
        /// Persisted under "gbypn". The property below reads and writes it with no checks.
        /// </summary>
        [Serialized("gbypn")]
        protected bool groupByPartNumber;

        /// <summary>
        /// Init is not called here, unlike in the constructor that takes entries.
        /// </summary>
        public ReportFormaterExportableGroupMasterBase()
            : base()
        {
            
        }

        /// <summary>
        /// Init runs after the base constructor has received the entries, sort type and sorting
        /// flag.
        /// </summary>
        public ReportFormaterExportableGroupMasterBase(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting)
            : base(repEntries, sortType, allowSorting)
        {
            this.Init();
        }

        public bool GroupByPartNumber
        {
            get { return groupByPartNumber; }
            set {
                groupByPartNumber = value;
            }
        }

        /// <summary>
        /// Seven columns are appended after whatever the base class returns, in this order:
        /// revision, document description, occurrence name, part number, ERP number, description
        /// and count. The false flag marks each one as not user-defined.
        /// </summary>
        public override List<ReportColumn> CreateDefaultColumns()
        {
            List<ReportColumn> cols = base.CreateDefaultColumns();

            cols.Add(ReportFormater.CreateReportColumn("DocumentRevision", false));
            cols.Add(ReportFormater.CreateReportColumn("DocumentDescription", false));
            cols.Add(ReportFormater.CreateReportColumn("OccName", false));
            cols.Add(ReportFormater.CreateReportColumn("PartNumber", false));
            cols.Add(ReportFormater.CreateReportColumn("ERPNr", false));
            cols.Add(ReportFormater.CreateReportColumn("Description", false));
            cols.Add(ReportFormater.CreateReportColumn("Count", false));
            
            return cols;
        }

        /// <summary>
        /// Overridden with an empty body, so these formatters add no wire-harness cable-unit
        /// columns.
        /// </summary>
        protected override void CreateWireHarnessCableUnitColumns(List<ReportColumn> cols)
        {
        }

        /// <summary>
        /// The editor is initialised before it is returned, so callers get a ready form bound to
        /// this formatter.
        /// </summary>
        public override System.Windows.Forms.Form CreateEditor()
        {
            var e = new GaltaNexExportableGroupMaster(this);
            e.Init();
            return e;
        }

    }
}
