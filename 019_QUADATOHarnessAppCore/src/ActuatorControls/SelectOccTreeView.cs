/*
 * Shows a flat checkbox list of occurrences, each unchecked and selectable when added. The
 * organizer of the first occurrence is kept so that highlighting a node can mark its occurrence in
 * the organizer's current view.
 */
using System.Collections.Generic;
using System.Linq;
using DevComponents.AdvTree;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
    public partial class SelectOccTreeView : EntityCheckboxTreeview<BaseOccurrence>
    {
        private FlexBaseOrganizer _org;

        public SelectOccTreeView() {
            InitializeComponent();
        }

        public bool HighlightOccurrences { get; set; }

        public IEnumerable<BaseOccurrence> SelectedOccs {
            // Evaluated on each enumeration, so it reflects the checkboxes at that moment.
            get { return GetAllNodes().Where(n => n.Checked).Select(n => n.Data); }
        }

        protected override void SetDefaults(DatTreeNode<BaseOccurrence> n) {
            base.SetDefaults(n);
            n.Selectable = true;
            n.Checked = false;
        }

        protected override void OnHighligtedNodeChanged(TreeNodeAdv n) {
            base.OnHighligtedNodeChanged(n);
            if (HighlightOccurrences) {
                HighlightNodeData(n as DatTreeNode<BaseOccurrence>);
            }
        }


        public void LoadOccs(IEnumerable<BaseOccurrence> occs) {
            ClearNodes();
            // Taken from the first occurrence only; an empty list leaves it null and turns off
            // highlighting.
            _org = occs.Select(bo => bo.ParentOrganizer).FirstOrDefault();
            foreach (var o in occs) {
                // Each occurrence becomes its own top-level node.
                AddNode(o, Nodes);
            }
        }
        
        public void CheckAll() {
            ChangeAll(true);
        }

        public void UncheckAll() {
            ChangeAll(false);
        }

        #region private

        private void HighlightNodeData(DatTreeNode<BaseOccurrence> n) {
            if (_org != null && n != null && n.Data != null) {
                // Replaces any earlier highlight with this single occurrence before re-rendering.
                _org.HighlightSet.Clear();
                _org.HighlightSet.Add(n.Data);
                _org.CurrentView.Render();
            }
        }

        private IEnumerable<DatTreeNode<BaseOccurrence>> GetAllNodes() {
            return _nodes.GetAllNodes().OfType<DatTreeNode<BaseOccurrence>>();
        }

        private void ChangeAll(bool selected) {
            // Applies to every node found in _nodes, not only the top-level ones.
            GetAllNodes().ForEach(n => n.Checked = selected);
        }

        #endregion
    }
}
