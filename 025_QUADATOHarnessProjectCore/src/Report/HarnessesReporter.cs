using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Properties;
using System.Drawing;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Report
{
	/// <summary>
	/// Reporter to handle harnesses occurrences. Inherits from <see cref="ExportableGroupMasterReporterBase"/>
	/// </summary>
	[Serializable]
	[SerializedClass("hsreporter")]
	[ExposeReport(true)]
	public class HarnessesReporter : ExportableGroupMasterReporterBase
	{
		/// <summary>
		/// The name of this <see cref="BaseReporter"/></summary>
		public static readonly string TypeName = "hsreporter";

		#region Constructors
		/// <summary>
		/// Creates a new instance of the <see cref="HarnessesReporter"/> class.
		/// </summary>
		public HarnessesReporter()
			: base()
		{
			// Positive filter: only harness occurrences pass, and the flag includes harness
			// occurrences in the collection.
			_repFilter = new ReportFilter();
			_repFilter.FilteredTypes.Add(typeof(OccHarness));
			_repFilter.PositivFilter = true;
			_repFilter.IncludeHarnessOccs = true;
		}
		#endregion

		/// <summary>
		/// Gets the type name of this report instance.
		/// </summary>
		public override string ReporterTypeName
		{
			get { return TypeName; }
		}

		/// <summary>
		/// Adds the platform DT identifiers and function text. Properties.Add is used, not the
		/// indexer, so if the base entry already held one of these keys it would throw.
		/// </summary>
		protected override List<BaseReportEntry> CreateRepEntry(IExportableGroupMaster occ)
		{
			var report = base.CreateRepEntry(occ);

			if (report != null && report.Count > 0)
			{
				// The occurrence must implement IPlatformIdentifiable, or this cast throws.
				report[0].Properties.Add("P8FullDT", new Property(Common.UNIT_CLASS.NONE, new ValueHolder(((IPlatformIdentifiable)occ).FullDt)));
				report[0].Properties.Add("P8DisplayedDT", new Property(Common.UNIT_CLASS.NONE, new ValueHolder(((IPlatformIdentifiable)occ).DisplayedDt)));
				report[0].Properties.Add("P8FunctionText", new Property(Common.UNIT_CLASS.NONE, new ValueHolder((occ as BaseOccurrence).FunctionText.GetCurrent())));
			}

			return report;
		}

		public override Image GetReportPreview()
		{
			return Resources.HarnessReport;
		}

		public override ReportFormater GetDefaultFormater()
		{
			// Without a parent report the formatter starts with an empty entry list.
			if (ParentReport == null)
				return new ReportFormaterHarnesses(new List<BaseReportEntry>(), ReportFormater.SortingType.ParentGroupingSeparated, false);

			return new ReportFormaterHarnesses(ParentReport.GetAllReportEntries(), ReportFormater.SortingType.ParentGroupingSeparated, false);
		}

		/// <summary>
		/// Returns the xslt path specified in the settings or an empty string if not present.
		/// </summary>
		public override string XsltPath
		{
			get
			{
				// Any missing link in the chain yields an empty path instead of null.
				return ParentReport?.Project?.Settings?.StylesheetWireHarness ?? string.Empty;
			}
		}
	}
}
