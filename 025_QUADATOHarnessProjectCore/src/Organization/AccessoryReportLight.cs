namespace QUADATO.Harness.ProjectCore.Organization
{
	using System.Collections.Generic;
	using System.Linq;

	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.Extensions;
	using QUADATO.Harness.Common.Persistence;
	using QUADATO.Harness.ProjectCore.Report;

	/// <summary>
	/// Accessory report that stores the entries with well known types.
	/// </summary>
	[SerializedClass("arl")]
	public class AccessoryReportLight : ReportEntryLightList
	{
		/// <inheritdoc/>
		public AccessoryReportLight()
		{
		}

		/// <inheritdoc/>
		public AccessoryReportLight(IEnumerable<ReportEntryLight> entries) 
			: base(entries)
		{ 
		}

		/// <summary>
		/// Gets all the accessories of the master.
		/// </summary>
		/// <remarks>
		/// This enumerable may be empty if no master id could be found.
		/// </remarks>
		/// <param name="masterID">The master id.</param>
		/// <returns>
		/// The corresponding accessories. 
		/// This enumerable may be empty if no master id could be found.
		/// </returns>
		public IEnumerable<ReportEntryLight> GetAccessoriesOf(string masterID)
		{
			// Null, empty or whitespace ids return no entries without scanning the list.
			if (masterID.IsNullOrWhiteSpace())
			{
				// There is no master defined, bcause accessories have no 'master id'.
				return Enumerable.Empty<ReportEntryLight>();
			}

			// Deferred query: the list is scanned again on every enumeration, so entries added
			// after this call are included.
			var result = this.Where(rep => rep.Properties.TryGetValue("PartOfID", out var prop) && (prop.ValuesStringProperty == masterID));
			return result;
		}
	}
}
