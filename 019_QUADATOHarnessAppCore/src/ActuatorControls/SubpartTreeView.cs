/*
 * Builds a tree of occurrences from a parent-to-children map and lets callers enable or disable
 * nodes afterwards. FillData recurses depth-first from a root, adding each occurrence under its
 * parent's node and recording the node in a lazily created map keyed by occurrence, which
 * EnableNodeByData reads.
 */
using System.Collections.Generic;
using DevComponents.AdvTree;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
    public class SubpartTreeView : EntityTreeViewEx
    {
        /// <summary>
        /// Not cleared between FillData calls, so a later fill overwrites matching keys and keeps
        /// the rest.
        /// </summary>
        private Dictionary<BaseOccurrence,DatTreeNodeEx<BaseOccurrence>> _d;
        private Dictionary<BaseOccurrence, DatTreeNodeEx<BaseOccurrence>> InnerDict
        {
            get
            {
                if (_d == null)
                {
                    _d = new Dictionary<BaseOccurrence, DatTreeNodeEx<BaseOccurrence>>();
                }

                return _d;
            }
        }
        public void FillData(Dictionary<BaseOccurrence, List<BaseOccurrence>> data, BaseOccurrence root,System.Predicate<BaseOccurrence> treeNodeVisible  = null)
        {
            FillLevelRecursive(data, root, Nodes,treeNodeVisible);
        }

        private void FillLevelRecursive(Dictionary<BaseOccurrence, List<BaseOccurrence>> data, BaseOccurrence root, NodeCollection nc, System.Predicate<BaseOccurrence> treeNodeVisible = null )
        {
            DatTreeNodeEx<BaseOccurrence> dataTreeNode = AddNode(root,nc,treeNodeVisible);
            // A null node from AddNode means the occurrence is not recorded and its whole subtree
            // is skipped.
            if (dataTreeNode == null) return;
            InnerDict[root] = dataTreeNode;
            SetImage(dataTreeNode);
            // Every occurrence reached, leaves included, must be a key in data, or the indexer
            // throws KeyNotFoundException.
            foreach (BaseOccurrence baseOccurrence in data[root])
            {
                FillLevelRecursive(data,baseOccurrence,dataTreeNode.Nodes,treeNodeVisible);
            }
        }
        public void EnableNodeByData(BaseOccurrence data, bool enabled)
        {
            // Occurrences without a recorded node are ignored.
            if (!InnerDict.ContainsKey(data)) return;
            InnerDict[data].Enabled = enabled;
        }

        protected override void T_Added(object sender, EPEventArg e)
        {
        }

        protected override void T_Added_Relation(object sender, EPEventArg e)
        {
        }
    }
}
