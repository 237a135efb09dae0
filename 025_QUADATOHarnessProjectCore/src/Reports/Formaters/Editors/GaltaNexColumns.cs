using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.ProjectCore.Reports.Formaters.Editors
{
	using QUADATO.Harness.Primitives.StdControls;

	/// <summary>
	/// Column selector for the report settings.
	/// </summary>
	public class GaltaNexColumns : ContentSelectorTwoColumns<ReportColumn>
	{
		/// <inheritdoc cref="System.Object()"/>
		public GaltaNexColumns()
		{
		}

		/// <inheritdoc/>
		protected override string UsedItemsText => Singleton<LRS>.Instance["Report", "Active columns", "Active columns"];

		/// <inheritdoc/>
		protected override string UnusedItemsText => Singleton<LRS>.Instance["Report", "Available columns", "Available columns"];
	}
}
