using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Reports.Formaters.Editors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.Report
{
	/// <summary>
	/// This is the report formater for assembly reports. The report is compounded from <see cref="BaseReportEntry"/>
	/// instances. The report formater is able to sort and filter the entries in the report. The supported filter is <see cref="ReportFilter"/>
	/// and he sorting types are defined in <see cref="ReportFormater.SortingType"/>.
	/// </summary>
	[Serializable]
	[SerializedClass("repfrasm")]
	public class ReportFormaterAssembly : ReportFormater
	{
		#region Constructors
		public ReportFormaterAssembly()
		{
		}

		/// <summary>
		/// Constructor with all needed members.
		/// <param name="repEntries">A list of <see cref="BaseReportEntry"/> instances.</param>
		/// <param name="sortType">Type of sorting.</param>
		/// <param name="allowSorting">True to enable sorting.</param>
		/// </summary>
		public ReportFormaterAssembly(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting)
			: base(repEntries, sortType, allowSorting)
		{
			Init();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets/sets the sub parts show flag. 
		/// </summary>
		public bool ShowSubParts
		{
			get { return _showSubParts; }
			set { _showSubParts = value; }
		}

		/// <summary>
		/// Gets/sets the attached parts show flag. 
		/// </summary>
		public bool ShowAttached
		{
			get { return _showAttached; }
			set { _showAttached = value; }
		}

		#endregion

		/// <summary>
		/// Create a new set of default collums. This set is used to initialize a new instance
		/// of the <see cref="ReportFormater"/> class.
		/// </summary>
		public override List<ReportColumn> CreateDefaultColumns()
		{
			List<ReportColumn> cols = base.CreateDefaultColumns();
			cols.Add(CreateReportColumn("AssemblyName", false));
			cols.Add(CreateReportColumn("AssemblyComposition", false));
			cols.Add(CreateReportColumn("PartOf", false));
			cols.Add(CreateReportColumn("OccName", false));
			cols.Add(CreateReportColumn("OccType", false));
			cols.Add(CreateReportColumn("PartNumber", false));
			cols.Add(CreateReportColumn("LibVariant", false));
			cols.Add(CreateReportColumn("LibVersion", false));
			cols.Add(CreateReportColumn("PartStatus", false));
			cols.Add(CreateReportColumn("SupplierCompany", false));
			cols.Add(CreateReportColumn("SupplierNr", false));
			cols.Add(CreateReportColumn("ManufacturerCompany", false));
			cols.Add(CreateReportColumn("ManufacturerNr", false));
			cols.Add(CreateReportColumn("InternalNr", false));
			cols.Add(CreateReportColumn("ERPNr", false));
			cols.Add(CreateReportColumn("Length", false));
			cols.Add(CreateReportColumn("CostItem", false));
			cols.Add(CreateReportColumn("CostUnit", false));
			cols.Add(CreateReportColumn("WeightItem", false));
			cols.Add(CreateReportColumn("WeightUnit", false));
			cols.Add(CreateReportColumn("LeadTime", false));
			cols.Add(CreateReportColumn("ManufacturingColor", false));
			cols.Add(CreateReportColumn("MinimumOrderQuantity", false));
			cols.Add(CreateReportColumn("Temperature", false));
			cols.Add(CreateReportColumn("AlternateParts", false));
			cols.Add(CreateReportColumn("Option", false));
			cols.Add(CreateReportColumn("TotalWeight", false));
			return cols;
		}

		/// <summary>
		/// Create a new set of non default collums. This set is used to initialize a new instance
		/// of the <see cref="ReportFormater"/> class.
		/// </summary>
		public override List<ReportColumn> CreateNonDefaultColumns()
		{
			List<ReportColumn> cols = base.CreateNonDefaultColumns();
			cols.Add(CreateReportColumn("P8FullDT", false));
			cols.Add(CreateReportColumn("P8DisplayedDT", false));
			cols.Add(CreateReportColumn("P8FunctionText", false));
			return cols;
		}

		/// <summary>
		/// This method sorts the current list of <see cref="BaseReportEntry"/> 
		/// instances according to the passed sorting type. 
		/// </summary>
		public override void Sort(SortingType sortType)
		{
			// Rebuilds the visible list from all entries. sortedEntries records IDs already
			// placed, so a sub part or attached part listed after its assembly is not placed
			// again.
			_reportEntries = new List<BaseReportEntry>();
			Dictionary<string, BaseReportEntry> sortedEntries = new Dictionary<string, BaseReportEntry>();
			int compGroupNo = 0;

			foreach (BaseReportEntry re in _allRepEntries)
			{
				if (!sortedEntries.ContainsKey(re.ID))
				{
					// A blank separator row goes before every group except the first.
					if (sortType == SortingType.ParentGroupingSeparated && compGroupNo > 0)
					{
						_reportEntries.Add(CreateUnregisteredBlankReportEntry());
					}
					compGroupNo += 1;

					// An assembly is shown as a header only when rows are shown beneath it.
					if (re.Type == ReportType.Assembly)
					{
						if (_showSubParts || _showAttached)
						{
							re.IsHeader = true;
						}
						else
						{
							re.IsHeader = false;
						}
					}

					// Only assemblies start a group; entries of other types that were not reached
					// through an assembly are never shown.
					if (re.Type == ReportType.Assembly)
					{
						_reportEntries.Add(re);
						sortedEntries.Add(re.ID, re);

						// Slaved entries are registered even when hidden, so that they are skipped
						// in the outer loop. An entry slaved to two assemblies would throw on the
						// second Add.
						foreach (BaseReportEntry re_as_serv in re.ParentReport.GetSlavedReportEntries(re, ReportType.AssemblySubpart))
						{
							if (_showSubParts)
							{
								_reportEntries.Add(re_as_serv);
							}
							sortedEntries.Add(re_as_serv.ID, re_as_serv);
						}

						foreach (BaseReportEntry re_as_srw in re.ParentReport.GetSlavedReportEntries(re, ReportType.AttachedPart))
						{
							if (_showAttached)
							{
								_reportEntries.Add(re_as_srw);
							}
							sortedEntries.Add(re_as_srw.ID, re_as_srw);
						}

						// Untyped slaved entries follow the sub part setting.
						foreach (BaseReportEntry re_as_untyped in re.ParentReport.GetSlavedReportEntries(re, ReportType.Unknown))
						{
							if (_showSubParts)
							{
								_reportEntries.Add(re_as_untyped);
							}
							sortedEntries.Add(re_as_untyped.ID, re_as_untyped);
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a new instance of <see cref="Form"/> with all necessary
		/// UI controls which can be used to edit this <see cref="Form"/>.
		/// </summary>
		public override Form CreateEditor()
		{
			GaltaNexAssembly edRep = new GaltaNexAssembly(this);
			edRep.Init();
			return edRep;
		}

		#region Member variables
		[SerializedAttribute("ssa")]
		protected bool _showAttached = false;

		[SerializedAttribute("ssp")]
		protected bool _showSubParts = true;

		#endregion
	}
}
