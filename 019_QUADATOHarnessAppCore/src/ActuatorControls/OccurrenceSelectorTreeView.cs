/*
 * Shows an occurrence selection as a checkbox tree whose nodes and check states come from an
 * OccSelector. Selector must be assigned before LoadOccs or the selection methods are called.
 * LoadOccs loads a SelectionDefinition into it, builds the tree from its root node, expands the
 * top level and copies each node's selection state onto the checkboxes. A checkbox change is first
 * allowed or refused by the selector; it then applies the change and returns the affected nodes,
 * whose checkboxes are re-synced. Adding or removing first-level occurrences rebuilds the whole
 * selector from a copied definition, keeping the current selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.AdvTree;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers;
using TreeNode = QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.TreeNode;
using TreeNodeRef = QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.TreeNodeRef;

namespace QUADATO.Harness.AppCore.ActuatorControls {

    public class OccurrenceSelectorTreeView : EntityCheckboxTreeview<TreeNodeBase>{
        private ProjectCore.FlexDesigner _designer;

        public OccurrenceSelectorTreeView() {
        }

        public OccSelector Selector { get; internal set; }

        private GroupNodeMapper Mapper {
            get { return Selector == null ? null : Selector.Mapper; }
        }

        public bool HighlightOccurrences { get; set; }

        public void LoadOccs(SelectionDefinition def) {
            // Stays null when the organizer is not a FlexDesigner, which turns off occurrence
            // highlighting.
            _designer = def.Organizer as ProjectCore.FlexDesigner;
            Selector.Load(def);
            AfterSelectorLoaded();
        }

        public IEnumerable<BaseOccurrence> GetSelectedOccs() {
            return Mapper == null ? Enumerable.Empty<BaseOccurrence>() : Mapper.GetSelectedOccs();
        }

        public bool RequireInteraction {
            // True when the root has no children, or when some visible top node has a visible
            // child that is not a reference to another top node. For example, a top node with two
            // visible occurrence children gives true. A top node whose only visible child refers
            // to another top node contributes nothing.
            get {
                return !Selector.RootNode.Children.All(topNode => (!topNode.Visible || topNode.Children.IsEmpty() || 
                                                                  topNode.Children.All(child => !child.Visible ||
                                                                                                (child.IsReference && Selector.RootNode.Children.Contains
                                                           (((TreeNodeRef) child).Reference)))))
                       || Selector.RootNode.ChildCount == 0;
            }
        }

        public void SelectAll() {
            Selector.SelectAll();
            SyncAllNodeState();
        }

        public void UnselectAll() {
            Selector.UnselectAll();
            SyncAllNodeState();
        }

        public void AddFirstLevelOccurrences(IEnumerable<BaseOccurrence> occs) {
            // Concat and Distinct keep the existing first-level occurrences first and drop any
            // already present.
            ReloadSelector(Selector.Mapper.SelectionDefinition.FirstLevelOccs.Concat(occs).Distinct().ToArray(), Selector.GetSelectedOccs().ToArray());
        }

        public void RemoveFirstLevelOccurrences(IEnumerable<SelectionGroup> groups) {
            // Removes every item of the given groups from the first-level list; Except also drops
            // duplicates.
            ReloadSelector(Selector.Mapper.SelectionDefinition.FirstLevelOccs.Except(groups.SelectMany(g => g.Items)).ToArray(), 
                Selector.GetSelectedOccs().ToArray());
        }

        public IEnumerable<BaseOccurrence> SelectedOptionalOccs
        {
            get { return Mapper == null ? new BaseOccurrence[0] : Mapper.GetSelectedOccsOptional(); }
        }

        public bool IsTopNode(DatTreeNode<TreeNodeBase> n) {
            return Nodes.Contains(n);
        }

        #region private

        private void ReloadSelector(IEnumerable<BaseOccurrence> firstLevelOccs, IEnumerable<BaseOccurrence> selectedOccs) {
            var def = Selector.Mapper.SelectionDefinition;
            // When first-level items are selected by default, new first-level occurrences are
            // added to the kept selection.
            if (def.FirstLevelAction == Tristate.isTrue) {
                selectedOccs = selectedOccs.Concat(firstLevelOccs).Distinct().ToArray();
            }
            // Copies every flag of the old definition; only FirstLevelOccs changes.
            var selectionDefinition = new SelectionDefinition
            {
                CanAdd = def.CanAdd,
                CanRemove = def.CanRemove,
                FirstLevelOccs = firstLevelOccs,
                FirstLevelAction = def.FirstLevelAction,
                VirtualGroupOccurrence = def.VirtualGroupOccurrence,
                Organizer = def.Organizer
            };
            Selector.Load(selectionDefinition, selectedOccs);
            AfterSelectorLoaded();
        }

        /// <summary>
        /// Runs after every selector load, so the tree is always rebuilt from the current root
        /// node.
        /// </summary>
        private void AfterSelectorLoaded() {
            LoadNodes(Selector.RootNode);
            // always expand top
            foreach (TreeNodeAdv n in Nodes) {
                n.Expanded = true;
            }
            SyncAllNodeState();
        }

        private void SyncNodeState(IEnumerable<TreeNode> ceNodes) {
            // Checkbox updates are made inside the scope returned by
            // __cancelCheckEvent_Using(true), which is disposed after the loop.
            using (__cancelCheckEvent_Using(true)) {
                foreach (var cs in ceNodes) {
                    // One selector node ID can map to several tree nodes, and each of them gets
                    // the same state.
                    foreach (var n in _nodes.GetNodes(cs.ID)) {
                        n.Checked = cs.IsSelected;
                    }
                }
            }
        }
        
        private void SyncAllNodeState() {
            // Flattens the whole selector tree, keeping only nodes of type TreeNode.
            SyncNodeState(Selector.RootNode.ChildrenFlat().OfType<TreeNode>());
        }

        private void HighlightNodeData(TreeNodeAdv n) {
            var dn = n as DatTreeNode<TreeNodeBase>;
            if (_designer != null) {
                // Cleared even for a node without data, so moving to such a node removes the
                // previous highlight.
                _designer.HighlightSet.Clear();
                if (dn != null && dn.Data != null) {
                    _designer.HighlightSet.Add(Mapper.GetOccurrences(dn.Data));
                }
                _designer.CurrentView.Render();
            }
        }
        protected override bool CanChangeChecked(DatTreeNode<TreeNodeBase> node, bool newState) {
            return Selector.CanChangeChecked(node.Data, newState);
        }

        protected override void OnCheckedChanged(DatTreeNode<TreeNodeBase> node, bool selected) {
            // Only the nodes returned by the selector are re-synced, not the whole tree.
            SyncNodeState(Selector.ChangeCheckedState(node.Data, selected));
        }

        protected override void OnHighligtedNodeChanged(TreeNodeAdv n) {
            base.OnHighligtedNodeChanged(n);
            if (HighlightOccurrences) {
                HighlightNodeData(n);
            }
        }

        public override void ClearNodes() {
            // Clears the selector state before the tree nodes are removed.
            Selector.Clear();
            base.ClearNodes();
        }
        #endregion
    }
}
