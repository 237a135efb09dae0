using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.ProjectCore.Tools.Designer {
	/// <summary>
	/// Helpers for relating panel occurrences to their enclosure items.
	/// </summary>
	public static class ProPanelMethods {
		#region Relations

		/// <summary>
		/// Add Enclosure Item (handles only panel part)
		/// </summary>
		/// <param name="enclosureItem">enc item</param>
		/// <param name="parent">parent (panel)</param>
		/// <param name="addToTreeView">if true, make entry in treeview</param>
		public static void AddEnclosureItem(BaseOccurrence enclosureItem, BaseOccurrence parent, bool addToTreeView) {
			// If the item has no organizer, nothing happens. The relation is Housing, with the
			// panel as master and the enclosure item as slave.
			enclosureItem.ParentOrganizer?.AddOccOccRelation(parent, enclosureItem, Core.RelationType.Housing, 0, RelationActionDefaults.SubPart, addToTreeView);
		}

		#endregion
	}
}
