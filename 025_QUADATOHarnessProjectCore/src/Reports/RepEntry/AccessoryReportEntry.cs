/*
 * Wraps a report entry so an accessory can find its master entry. The master's ID comes from the
 * entry's "PartOfID" property. The master is the nearest earlier entry in the owning formater's
 * list whose OrigID matches that ID.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.ProjectCore.Reports.RepEntry
{
    /// <summary>
    /// Report entry class for accessory
    /// </summary>
    public class AccessoryReportEntry
    {
        /// <summary>
        /// BaseReportEntry
        /// </summary>
        BaseReportEntry _reportEntry;
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="reportEntry">report entry</param>
        public AccessoryReportEntry(BaseReportEntry reportEntry)
        {
            _reportEntry = reportEntry;
        }
        /// <summary>
        /// Returns master entry for accessory
        /// </summary>
        public AccessoryReportEntry MasterEntry
        {
            get
            {
                // Without a "PartOfID" property, MasterID is null and the getter returns null.
                if (MasterID is string masterId)
                {
                    var allEntries = GetAllReportEntries();
                    // The entry locates itself in the list by ID; if it is missing, FindIndex
                    // gives -1.
                    int masterIndex = allEntries.FindIndex(item => item.ID == _reportEntry.ID);

                    // An index of 0 or -1 leaves no earlier entry to search, so the result is
                    // null.
                    if (masterIndex > 0)
                    {
                        // The search runs backwards, so the closest preceding match wins. Example:
                        // for [A(OrigID m), B, C(PartOfID m)] at index 2, B is checked first, then
                        // A, and a new wrapper around A is returned.
                        for (int i = masterIndex - 1; i >= 0; i--)
                        {
                            if (allEntries[i].OrigID == masterId)
                                return new AccessoryReportEntry(allEntries[i]);
                        }
                    }
                }

                return null;
            }
        }
        /// <summary>
        /// Returns base report entry
        /// </summary>
        public BaseReportEntry ReportEntry => _reportEntry;
        /// <summary>
        /// Returns master id
        /// </summary>
        public string MasterID => _reportEntry.Properties
            .TryGetValue("PartOfID", out Property propOccID) ? propOccID.ValueString() : null;
        /// <summary>
        /// Returns all report entries
        /// </summary>
        private List<BaseReportEntry> GetAllReportEntries()
        {
            // A missing report, reporter or formater gives an empty list, so MasterEntry returns
            // null instead of throwing.
            return _reportEntry.ParentReport?.Reporter?.Formater?.ReportEntries
                   ?? new List<BaseReportEntry>();
        }
    }
}
