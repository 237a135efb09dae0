using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.PGTreeView
{
    /// <summary>
    /// Creator of a tree that gets shown in a Harness properties dialog
    /// </summary>
    internal class TreeCreatorHarness : TreeCreatorBase
    {
        /// <summary>
        /// CTOR that starts the creation of the tree (contrary to other TreeCreators)
        /// </summary>
        /// <param name="harness">tops off the tree</param>
        public TreeCreatorHarness(OccHarness harness)
            : base(harness.ParentOrganizer, harness) {
        }
        
        /// <summary>
        /// Every independent occurrence in the pool becomes a top-level item. GetChildOccs returns
        /// nothing, so the harness tree is flat.
        /// </summary>
        protected override IEnumerable<BaseOccurrence> GetTopLevelOccs() {
            return this._occPool.Where(occ => occ.Independent);
        }

        protected override IEnumerable<BaseOccurrence> GetChildOccs(TreeItem ti) {
            return Enumerable.Empty<BaseOccurrence>();
        }

        protected override IEnumerable<BaseOccurrence> GetRepresentatives(IEnumerable<BaseOccurrence> occs) {
            // No mapping is applied, so the pool is every occurrence of the harness.
            return occs;
        }
    }
}
