/*
 * Formater for the surface protection report. It starts from the base formater's default columns
 * and appends a long fixed set of part, supplier, geometry, cost and weight columns. It supplies
 * the GaltaNexSurfProt editor for changing its settings. The parameterized constructor calls Init
 * once the base has received the entries and sorting options.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.ProjectCore.Reports.Formaters
{
    /// <summary>
    /// Report formater for surface protection
    /// </summary>
    [Serializable()]
    [SerializedClassAttribute("repfrsurf")]
    public class ReportFormaterSurfProt : ReportFormater
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        public ReportFormaterSurfProt() : base()
        { }
        /// <summary>
        /// User defined ctor
        /// </summary>
        public ReportFormaterSurfProt(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting)
            : base(repEntries, sortType, allowSorting)
        {
            // Init runs only after the base constructor has stored the entries, sort type and
            // sorting flag.
            Init();
        }
        /// <summary>
        /// Default columns creation
        /// </summary>
        /// <returns></returns>
        public override List<ReportColumn> CreateDefaultColumns()
        {
            // The base columns come first, and the thirty-six added columns follow in exactly the
            // order of the calls below. Each is created through CreateReportColumn with the same
            // false flag, so reordering these lines changes the default column order of the
            // report.
            List<ReportColumn> repCols = base.CreateDefaultColumns();
            repCols.Add(CreateReportColumn("OccName", false));
            repCols.Add(CreateReportColumn("OccType", false));
            repCols.Add(CreateReportColumn("PartNumber", false));
            repCols.Add(CreateReportColumn("LibVariant", false));
            repCols.Add(CreateReportColumn("LibVersion", false));
            repCols.Add(CreateReportColumn("PartStatus", false));
            repCols.Add(CreateReportColumn("SupplierCompany", false));
            repCols.Add(CreateReportColumn("SupplierNr", false));
            repCols.Add(CreateReportColumn("ManufacturerCompany", false));
            repCols.Add(CreateReportColumn("ManufacturerNr", false));
            repCols.Add(CreateReportColumn("InternalNr", false));
            repCols.Add(CreateReportColumn("ERPNr", false));
            repCols.Add(CreateReportColumn("Length", false));
            repCols.Add(CreateReportColumn("LengthCorrection", false));
            repCols.Add(CreateReportColumn("ToOrder", false));
            repCols.Add(CreateReportColumn("FillRation", false));
            repCols.Add(CreateReportColumn("Thickness", false));
            repCols.Add(CreateReportColumn("Width", false));
            repCols.Add(CreateReportColumn("MaxDiameter", false));
            repCols.Add(CreateReportColumn("OverlapRatio", false));
            repCols.Add(CreateReportColumn("OverlapLength", false));
            repCols.Add(CreateReportColumn("Diameter", false));
            repCols.Add(CreateReportColumn("ShrinkDiameter", false));
            repCols.Add(CreateReportColumn("DiameterInterval", false));
            repCols.Add(CreateReportColumn("Density", false));
            repCols.Add(CreateReportColumn("Crossing", false));
            repCols.Add(CreateReportColumn("CostItem", false));
            repCols.Add(CreateReportColumn("CostUnit", false));
            repCols.Add(CreateReportColumn("WeightItem", false));
            repCols.Add(CreateReportColumn("WeightUnit", false));
            repCols.Add(CreateReportColumn("LeadTime", false));
            repCols.Add(CreateReportColumn("ManufacturingColor", false));
            repCols.Add(CreateReportColumn("MinimumOrderQuantity", false));
            repCols.Add(CreateReportColumn("Temperature", false));
            repCols.Add(CreateReportColumn("AlternateParts", false));
            repCols.Add(CreateReportColumn("Option", false));
            return repCols;
        }
        /// <summary>
        /// creates editor of the settings
        /// </summary>
        /// <returns></returns>
        public override System.Windows.Forms.Form CreateEditor()
        {
            // The editor gets this formater so that its OK handler can write changes back into it.
            Editors.GaltaNexSurfProt ed = new Editors.GaltaNexSurfProt(this);
            // Init loads the formater's current settings into the controls before the form is
            // returned to the caller.
            ed.Init();
            return ed;
        }
    }
}
