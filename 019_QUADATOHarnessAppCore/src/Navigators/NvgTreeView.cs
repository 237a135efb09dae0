/*
 * A user control that puts an entity tree view under a filter text box and two buttons that expand
 * or collapse every node. Filtering hides every node and then shows each node whose text contains
 * the keyword, ignoring case. It also shows that node's ancestors and descendants and expands the
 * ancestors. The text box's two custom buttons take turns as "apply" and "reset", and typing after
 * a filter brings back "apply". The control registers for TreeView_ApplyFilter so other code can
 * reapply the current text, and Dispose deregisters it.
 */
using System.Collections.Generic;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using System;
using System.Windows.Forms;
using System.Linq;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Treeviews;

namespace QUADATO.Harness.AppCore.Navigators
{
    public partial class NvgTreeView : UserControl, IReloadByEntityControl
    {
        /// <summary>
        /// DoFilter expands ancestors only below this match count: 999 matches are expanded, 1000
        /// are not.
        /// </summary>
        private const int MaxNodeExpand = 1000;

        public NvgTreeView()
        {
            InitializeComponent();
            _firstClick = true;
        }

        public NvgTreeView(EntityTreeViewEx treeView) : this()
        {
            // In the designer the constructor returns here, so no tree is attached and no event is
            // registered.
            if (Core.Utils.Utils.IsInDesigner()) return;
            _entityTreeView = treeView;
            Singleton<EventProvider>.Instance.Register(NamedEvents.TreeView_ApplyFilter, ApplyFilterEvent);
            SuspendLayout();
            _entityTreeView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                                        | AnchorStyles.Left)
                                                        | AnchorStyles.Right));
            _entityTreeView.Size = new System.Drawing.Size(257, 329);
            _entityTreeView.TabIndex = 1;
            _entityTreeView.Dock = DockStyle.Fill;
            _entityTreeView.Margin = new Padding(3, 4, 3, 3);
            // Places the tree in row 1, below the filter row, and spans it across all three
            // columns.
            tableLayoutPanel1.Controls.Add(_entityTreeView, 0, 1);
            tableLayoutPanel1.SetColumnSpan(_entityTreeView, 3);
            ResumeLayout();
        }

        public void ReloadControlsByEntity()
        {
        }

        private void filterBox_SelectText(object sender, MouseEventArgs e)
        {
            // The first left click after the box gains focus selects all of its text. The flag is
            // reset in filterBox_LostFocus.
            if (e.Button == MouseButtons.Left && _firstClick)
            {
                filterBox.SelectionStart = 0;
                filterBox.SelectionLength = filterBox.Text.Length;
                _firstClick = false;
            }
        }

        private void filterBox_LostFocus(object sender, EventArgs e)
        {
            _firstClick = true;
        }

        private void filterBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (filterBox.Focused)
            {
                // Enter with no modifier keys applies the filter. Setting Handled keeps the key
                // from reaching the text box.
                if (ModifierKeys == Keys.None && e.KeyChar == '\r')
                {
                    e.Handled = true;
                    filterBox_FilterClick(sender, e);
                    return;
                }
                // Any other key while the reset button is showing switches back to the apply
                // button.
                if (filterBox.ButtonCustom2.Visible)
                {
                    filterBox_ResetClickSwitchButtons();
                }
            }
        }

        private void filterBox_FilterClickSwitchButtons()
        {
            filterBox.ButtonCustom.Visible = false;
            filterBox.ButtonCustom2.Visible = true;
        }

        private void filterBox_ResetClickSwitchButtons()
        {
            filterBox.ButtonCustom2.Visible = false;
            filterBox.ButtonCustom.Visible = true;
        }

        private void FilterTreeView(string keyword)
        {
            // The tree stays disabled for the whole filter pass.
            _entityTreeView.Enabled = false;
            DoFilter(keyword);
            _entityTreeView.Enabled = true;
        }

        /// <summary>
        /// keyword arrives upper-cased from filterBox_FilterClick, and node text is upper-cased
        /// before comparing, so "pin" matches a node named "Pin 12".
        /// </summary>
        private void DoFilter(string keyword)
        {
            try
            {
                _entityTreeView.BeginUpdate();
                // Hides and collapses everything first, so only matches and their relatives end up
                // visible.
                ShowHideAllNodes(false);
                _entityTreeView.CollapseAllNodes();
                Cursor = Cursors.WaitCursor;
                var keyValues = new List<TreeNodeAdv>(_entityTreeView.Nodes.Count);

                // The first pass walks every node, including hidden ones, and collects the
                // matches.
                foreach (TreeNodeAdv node in AllNodes(_entityTreeView.Nodes))
                {
                    if (node.Text.ToUpper().Contains(keyword))
                    {
                        keyValues.Add(node);
                    }
                }

                foreach (TreeNodeAdv value in keyValues)
                {
                    // Shows the ancestors so the match can be reached, and shows the descendants
                    // so its subtree appears whole.
                    ShowHideNodeParents(value, true);
                    ShowHideNodeChildren(value, true);
                    value.Visible = true;
                    if (keyValues.Count < MaxNodeExpand)
                    {
                        ExpandNodeParents(value);
                    }
                }
                _entityTreeView.EndUpdate();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Yields nodes lazily in depth-first pre-order, each parent before its children. For root
        /// A with children B and C, the order is A, B, C.
        /// </summary>
        private IEnumerable<DevComponents.AdvTree.Node> AllNodes(DevComponents.AdvTree.NodeCollection nodes)
        {
            for (int i = 0; i < nodes.Count; ++i)
            {
                var node = nodes[i];
                yield return node;
                if (node.Nodes.Count > 0)
                {
                    foreach (var item in AllNodes(node.Nodes))
                    {
                        yield return item;
                    }
                }
            }
        }

        private void ShowHideAllNodes(bool isVisible)
        {
            _entityTreeView.ForEachNode(node =>
            {
                node.Visible = isVisible;
            });
        }

        private void ShowHideNodeChildren(DevComponents.AdvTree.Node parent, bool isVisible)
        {
            foreach (DevComponents.AdvTree.Node child in parent.Nodes)
            {
                // Descent stops at a child that is already in the target state, so that child's
                // subtree is not visited.
                if (child.Visible != isVisible)
                {
                    child.Visible = isVisible;
                    ShowHideNodeChildren(child, isVisible);
                }
            }
        }

        private void ShowHideNodeParents(DevComponents.AdvTree.Node child, bool isVisible)
        {
            // Climbs toward the root and stops at the root or at the first ancestor already in the
            // target state.
            if (child?.Parent != null && child.Parent.Visible != isVisible)
            {
                child.Parent.Visible = isVisible;
                ShowHideNodeParents(child.Parent, isVisible);
            }
        }

        private void ExpandNodeParents(DevComponents.AdvTree.Node node)
        {
            // Stops at the first ancestor that is already expanded. eTreeAction.Code is passed as
            // the action source.
            if (node?.Parent != null && node.Parent.Expanded == false)
            {
                node.Parent.Expand(DevComponents.AdvTree.eTreeAction.Code);
                ExpandNodeParents(node.Parent);
            }
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            _entityTreeView.ExpandAll();
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            _entityTreeView.CollapseAll();
        }

        private void filterBox_FilterClick(object sender, EventArgs e)
        {
            filterBox_FilterClickSwitchButtons();
            // Upper-cased here to suit DoFilter's comparison. Empty text shows all nodes through
            // the reset path instead.
            string filter = ((TextBoxStd)sender).Text.ToUpper();
            if (filter.IsNullOrEmpty())
                //Show Everything
                filterBox_ResetClick(sender, e);
            else
            {
                FilterTreeView(filter);
            }
            ((TextBoxStd)sender).SelectionStart = ((TextBoxStd)sender).Text.Length;
            ((TextBoxStd)sender).SelectionLength = 0;
        }

        private void filterBox_ResetClick(object sender, EventArgs e)
        {
            filterBox_ResetClickSwitchButtons();
            tableLayoutPanel1.SuspendLayout();

            // Clears the keyword, then makes every node visible. Expansion state is left as it is.
            filterBox.Text = string.Empty;
            try
            {
                _entityTreeView.BeginUpdate();
                Cursor = Cursors.WaitCursor;
                ShowHideAllNodes(true);
                _entityTreeView.EndUpdate();
            }
            finally
            {
                Cursor = Cursors.Default;
                tableLayoutPanel1.ResumeLayout(false);
            }
        }

        private void ApplyFilterEvent(object sender, EPEventArg arg)
        {
            SuspendLayout();
            // filterBox is passed as sender because filterBox_FilterClick casts sender to
            // TextBoxStd and reads its text.
            filterBox_FilterClick(filterBox, null);
            ResumeLayout();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Watermark, tooltips and button tooltips are looked up through LRS under "Controls",
            // each with a default string.
            filterBox.WatermarkText = Singleton<LRS>.Instance["Controls", "NvgTreeView.filterBox", "Filter in Tree view..."];
            btnCollapse.Tooltip = Singleton<LRS>.Instance["Controls", "NvgTreeView.CollapseAll", "Collapse all nodes"];
            btnExpand.Tooltip = Singleton<LRS>.Instance["Controls", "NvgTreeView.ExpandAll", "Expand all nodes"];

            var tooltipText = Singleton<LRS>.Instance["Controls", "NvgTreeView.filterBox.ToolTip", "Filter Tree view for the given keyword"];
            tooltip1.SetToolTip(filterBox, tooltipText);
            filterBox.ButtonCustom.Tooltip = tooltipText;
            filterBox.ButtonCustom2.Tooltip = tooltipText;
            filterBox.ResumeLayout(false);
        }
    }
}
