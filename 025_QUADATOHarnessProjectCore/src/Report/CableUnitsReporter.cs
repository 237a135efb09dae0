using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace QUADATO.Harness.ProjectCore.Report
{
	/// <summary>
	/// Reporter to handle cable unit occurrences. Inherits from <see cref="ExportableGroupMasterReporterBase"/>
	/// </summary>
	[Serializable]
	[SerializedClass("cureporter")]
	[ExposeReport(true)]
	public class CableUnitsReporter : ExportableGroupMasterReporterBase
	{
		/// <summary>
		/// The name of this <see cref="BaseReporter"/></summary>
		public static readonly string TypeName = "cureporter";

		#region Constructors
		/// <summary>
		/// Creates a new instance of the <see cref="CableUnitsReporter"/> class.
		/// </summary>
		public CableUnitsReporter()
			: base()
		{
			// Positive filter: only cable unit occurrences pass.
			_repFilter = new ReportFilter();
			_repFilter.FilteredTypes.Add(typeof(OccCableUnit));
			_repFilter.PositivFilter = true;
			_repFilter.IncludeCableUnitsOccs = true;
		}
		#endregion

		/// <summary>
		/// Gets the type name of this report instance.
		/// </summary>
		public override string ReporterTypeName
		{
			get { return TypeName; }
		}

		public override Image GetReportPreview()
		{
			return Resources.CableUnitReport;
		}

		public override ReportFormater GetDefaultFormater()
		{
			// Without a parent report the formatter starts with an empty entry list.
			if (ParentReport == null)
				return new ReportFormaterCableUnits(new List<BaseReportEntry>(), ReportFormater.SortingType.ParentGroupingSeparated, false);

			return new ReportFormaterCableUnits(ParentReport.GetAllReportEntries(), ReportFormater.SortingType.ParentGroupingSeparated, false);
		}

		/// <summary>
		/// Returns the xslt path specified in the settings or an empty string if not present.
		/// </summary>
		public override string XsltPath
		{
			get
			{
				// Any missing link in the chain yields an empty path instead of null.
				return ParentReport?.Project?.Settings?.StylesheetCableUnit ?? string.Empty;
			}
		}
	}
}
