using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Report
{
	/// <summary>
	/// Class to handle report entries according to an exportable group master occurrence
	/// </summary>
	[Serializable]
	[SerializedClass("gmreporter")]
	public abstract class ExportableGroupMasterReporterBase : BaseReporter
	{
		/// <summary>
		/// Creates a new instance of the <see cref="ExportableGroupMasterReporterBase"/> class.
		/// </summary>
		public ExportableGroupMasterReporterBase()
			: base()
		{
			// Occurrences collected during report creation, keyed by part number when grouping
			// applies and by occurrence ID otherwise; each list holds every occurrence that shares
			// one key.
			_usedOccurrences = new Dictionary<string, List<BaseOccurrence>>();
		}

		/// <summary>
		/// Create a report entry or more report entries from an occurrence
		/// </summary>
		/// <param name="occ">occurrence</param>
		/// <returns>list of report entries</returns>
		protected override List<BaseReportEntry> CreateRepEntry(BaseOccurrence occ)
		{
			List<BaseReportEntry> repEntries = new List<BaseReportEntry>();

			// Only group master occurrences are collected; any other occurrence yields no entry.
			// This overload never returns entries itself, because the rows are built later in
			// HandleFinishedReport from the collected groups.
			if (occ is IExportableGroupMaster exportablePart)
			{
				string key = exportablePart.PartNumber;
				string occID = occ.ID;

				if(GroupByPartNumber() == true)
				{
					// A part number already seen only adds this occurrence to its group, so two
					// occurrences with part number "A" end up as one row with Count 2.
					if (key.IsNullOrEmpty() == false && _usedOccurrences.ContainsKey(key) == true)
					{
						_usedOccurrences[key].Add(occ);

						return repEntries;
					}
					else if(key.IsNullOrEmpty() == false) //if part number is empty, interpret all occurrences of the exportable group master as different ones
					{
						_usedOccurrences[key] = new List<BaseOccurrence>() { occ };

						return repEntries;
					}
				}

				// Reached when grouping is off or the part number is empty, so every such
				// occurrence gets its own row keyed by its ID. An ID equal to an existing part
				// number key would replace that group.
				_usedOccurrences[occID] = new List<BaseOccurrence>() { occ };
			}
			return repEntries;
		}

		/// <summary>
		/// Post processing of a finished report
		/// </summary>
		/// <param name="repEntries"></param>
		/// <returns></returns>
		protected override List<BaseReportEntry> HandleFinishedReport(List<BaseReportEntry> repEntries)
		{
			List<BaseReportEntry> newRepEntries = new List<BaseReportEntry>();

			//Create reports entries with the first occurrence of each exportable group master part number, with the same information than the normal report, and append additional information's
			foreach (var entry in _usedOccurrences)
			{
				// Each group yields one row built from its first occurrence; the combined columns
				// below then overwrite the single values with the values of the whole group.
				if (entry.Value != null && entry.Value.Count > 0)
				{
					IExportableGroupMaster exportableGroupMasterOcc = entry.Value[0] as IExportableGroupMaster;

					// The argument is typed as IExportableGroupMaster, so this calls the other
					// overload, which builds a real entry through the base reporter, not the
					// collecting overload above.
					List<BaseReportEntry> repEntry = CreateRepEntry(exportableGroupMasterOcc);

					if ((repEntry != null) && (repEntry.Count > 0))
					{
						BaseReportEntry newReportEntry = repEntry[0];

						// Count is the number of grouped occurrences, written as text.
						newReportEntry.Properties["Count"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(entry.Value.Count.ToString()));

						newReportEntry.Properties["OccName"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(GetOccurrenceNames(entry.Value)));
						newReportEntry.Properties["ERPNr"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(GetErpNumbers(entry.Value)));
						// Only group master occurrences contribute descriptions; the cast is
						// needed because GetDescriptions reads the group master Description.
						newReportEntry.Properties["Description"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(GetDescriptions(entry.Value.Where(o => o is IExportableGroupMaster).Cast<IExportableGroupMaster>())));

						newReportEntry.Properties["Document"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(GetDocumentNames(entry.Value)));
						newReportEntry.Properties["DocumentDescription"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(GetDocumentDescription(entry.Value)));
						newReportEntry.Properties["DocumentRevision"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(GetDocumentRevisionTexts(entry.Value)));

						newRepEntries.Add(newReportEntry);
					}
				}
			}

			// Reset so that the next report run does not reuse this run's groups. The field is not
			// serialized, so the constructor must create it as well.
			_usedOccurrences = new Dictionary<string, List<BaseOccurrence>>();

			return newRepEntries;
		}

		/// <summary>
		/// Create a report entry from an exportable occurrence.
		/// </summary>
		/// <param name="occ">Exportable occurrence</param>
		/// <returns>report entry</returns>
		protected override List<BaseReportEntry> CreateRepEntry(IExportableGroupMaster occ)
		{
			// Adds or overwrites the part number, ERP number, description and the parent
			// document's name, revision and description on the first entry only.
			List<BaseReportEntry> report = base.CreateRepEntry(occ as BaseOccurrence);

			//Add some custom modifications

			if (report != null && report.Count > 0)
			{
				report[0].Properties["ERPNr"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(occ.ERPNumber));
				report[0].Properties[nameof(IExportableGroupMaster.PartNumber)] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(occ.PartNumber));
				report[0].Properties[nameof(IExportableGroupMaster.Description)] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(occ.Description));
				report[0].Properties["Document"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(occ.ParentOrganizer.Name));
				report[0].Properties["DocumentRevision"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(occ.ParentOrganizer.RevisionText));
				report[0].Properties["DocumentDescription"] = new Property(Common.UNIT_CLASS.NONE, new ValueHolder(occ.ParentOrganizer.Description));
			}

			return report;
		}

		/// <summary>
		/// State, if it is allowed to show only one instance of the same exportable group master part number
		/// </summary>
		/// <returns></returns>
		public bool GroupByPartNumber()
		{
			// Grouping depends on the formatter setting; without a group master formatter it
			// defaults to on.
			if(_formater is ReportFormaterExportableGroupMasterBase formater)
			{
				return formater.GroupByPartNumber;
			}
			return true;
		}

		/// <summary>
		/// Get a string of the names of all occurrences, using the <see cref="StudioSettings.ExportReportValuesDelimiter"/> as delimiter
		/// </summary>
		/// <param name="occs"></param>
		/// <returns></returns>
		private string GetOccurrenceNames(IEnumerable<BaseOccurrence> occs)
		{
			// Duplicate names are removed, so three occurrences named "X", "X" and "Y" give "X"
			// and "Y" joined by the delimiter. Empty names are kept here, unlike in the ERP,
			// description and revision lists.
			return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, occs.Select(occ => occ.Name).Distinct());
		}

		/// <summary>
		/// Get a string of the document names of all occurrences, using the <see cref="StudioSettings.ExportReportValuesDelimiter"/> as delimiter
		/// </summary>
		/// <param name="occs"></param>
		/// <returns></returns>
		private string GetDocumentNames(IEnumerable<BaseOccurrence> occs)
		{
			// Empty document names are kept; only exact duplicates are removed.
			return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, occs.Select(occ => occ.ParentOrganizer.Name).Distinct());
		}

		/// <summary>
		/// Get a string of the document description of all occurrences, using the <see cref="StudioSettings.ExportReportValuesDelimiter"/> as delimiter
		/// </summary>
		/// <param name="occs"></param>
		/// <returns></returns>
		private string GetDocumentDescription(IEnumerable<BaseOccurrence> occs)
		{
			return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, occs.Select(occ => occ.ParentOrganizer.Description).Where(desc => desc.IsNotNullOrEmpty()).Distinct());
		}

		/// <summary>
		/// Get a string of the document revision of all occurrences, using the <see cref="StudioSettings.ExportReportValuesDelimiter"/> as delimiter
		/// </summary>
		/// <param name="occs"></param>
		/// <returns></returns>
		private string GetDocumentRevisionTexts(IEnumerable<BaseOccurrence> occs)
		{
			return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, occs.Select(occ => occ.ParentOrganizer.RevisionText).Where(rev => rev.IsNotNullOrEmpty()).Distinct());
		}

		/// <summary>
		/// Get a string of the ERP Numbers of all occurrences, using the <see cref="StudioSettings.ExportReportValuesDelimiter"/> as delimiter
		/// </summary>
		/// <param name="occs"></param>
		/// <returns></returns>
		private string GetErpNumbers(IEnumerable<BaseOccurrence> occs)
		{
			return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, occs.Select(occ => occ.ERPNumber).Where(erp => erp.IsNotNullOrEmpty()).Distinct());
		}

		/// <summary>
		/// Get a string of the description of all occurrences, using the <see cref="StudioSettings.ExportReportValuesDelimiter"/> as delimiter
		/// </summary>
		/// <param name="occs"></param>
		/// <returns></returns>
		private string GetDescriptions(IEnumerable<IExportableGroupMaster> occs)
		{
			return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, occs.Select(occ => occ.Description).Where(desc => desc.IsNotNullOrEmpty()).Distinct());
		}

		#region Member variables
		/// <summary>
		/// List of names of used occurrences
		/// </summary>
		[NonSerialized]
		private Dictionary<string, List<BaseOccurrence>> _usedOccurrences = null;

		#endregion
	}
}
