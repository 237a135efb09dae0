/*
 * Builds a forest of TreeItems from a master occurrence group, with subclasses choosing the
 * candidate pool, the roots and each node's children. CreateTree orders the roots by name and
 * expands each one depth-first. An occurrence becomes a child only if it is in the pool and not
 * yet used, so it appears as a child at most once across the forest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.PGTreeView {
	/// <summary>
	/// This class is for implementing the structure of a tree that needs to be shown on Designer UI
	/// </summary>
	internal abstract class TreeCreatorBase {
        private readonly FlexBaseOrganizer _org;
		protected readonly IDesignerVirtualOccGroupMaster _master;

		protected HashSet<BaseOccurrence> _occPool;
        protected HashSet<BaseOccurrence> _occsUsed;

        protected abstract IEnumerable<BaseOccurrence> GetTopLevelOccs();
        protected abstract IEnumerable<BaseOccurrence> GetChildOccs(TreeItem ti);
        protected abstract IEnumerable<BaseOccurrence> GetRepresentatives(IEnumerable<BaseOccurrence> occs);

		protected TreeCreatorBase(FlexBaseOrganizer org, IDesignerVirtualOccGroupMaster master) {
            this._org = org.AssertNotNullRedPill("john.doe");
            this._master = master.AssertNotNullRedPill("john.doe");
        }

        protected BaseOccurrence MasterOcc => (BaseOccurrence)this._master;
		public FlexBaseOrganizer Organizer => this._org;

		/// <summary>
		/// Returns a structure representing a tree
		/// </summary>
		/// <returns></returns>
		public IEnumerable<TreeItem> CreateTree() {
			// The pool is filled before GetTopLevelOccs runs because a subclass may read it to
			// choose roots. Both sets are rebuilt on every CreateTree call.
			this._occPool = this.GetRepresentatives(this._master.GetAllOccurrences()).ToHashSet(); // Beware: mutable
            // The used set takes equality from OccurrenceIDComparer, unlike the pool, which uses
            // default equality.
            this._occsUsed = new HashSet<BaseOccurrence>(new OccurrenceIDComparer());

            var topLevelOccs = this.GetTopLevelOccs();
            var topLevelOccsOrdered = topLevelOccs.OrderBy(new OccurrenceNameComparer() { Ascending = true });
            var treeItems = topLevelOccsOrdered.Select(occ => this.CreateTreeItem(occ, null)).ToArray();
            treeItems.ForEach(this.CreateChildNodes);
            return treeItems;
		}

		private TreeItem CreateTreeItem(BaseOccurrence occ, TreeItem parent) {
			return new TreeItem(parent, occ);
		}
		private void CreateChildNodes(TreeItem ti) {
			// Children passing the filters are marked used before their items are created, so no
			// later branch can claim them again. The created items are discarded here and reached
			// next through ti.Children.
			this.GetChildOccs(ti).Where(this._occPool.Contains).WhereNot(this._occsUsed.Contains).OrderBy(new OccurrenceNameComparer { Ascending = true }).ForEachChainable(occ => this._occsUsed.Add(occ)).ForEach(occ => this.CreateTreeItem(occ, ti));
            // Depth-first: a child's whole subtree is built before its next sibling, so earlier
            // siblings win occurrences both could reach.
            ti.Children.ForEach(this.CreateChildNodes);
		}
	}
}
