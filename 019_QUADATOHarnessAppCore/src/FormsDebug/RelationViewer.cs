/*
 * Shows relation data as two trees, masters and slaves, next to a property grid and a list of
 * relation-supported actions. A loader (LoadOcc or LoadOccRend) sets the organizer, builds both
 * trees from the organizer's master and slave relation maps, and snapshots the top-level nodes
 * into caches. The search box and the mode radios filter those cached nodes back into the trees,
 * and every rebuild ends by sorting the top level. Selecting a node shows its tag in the grid and
 * pushes it into the organizer's or view's select set before rendering. Most buttons read
 * _organizer, so a loader has to run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.P8Objects;

namespace QUADATO.Harness.AppCore.FormsDebug
{
    /// <summary>
    /// Debug window whose trees hold domain objects in TreeNode.Tag, so the selection handlers can
    /// act on the real objects.
    /// </summary>
    public class RelationViewer : Form
    {
        public RelationViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Top-level nodes of the last load, one list per tree. Search and the empty-search reset
        /// read these lists, not the live trees.
        /// </summary>
        private List<TreeNode> _tvwMastersNodes = new List<TreeNode>();
        private List<TreeNode> _tvwSlavesNodes = new List<TreeNode>();

        /// <summary>
        /// Set only by LoadOccRend and passed back to it when the Occ - Rend button reloads.
        /// </summary>
        private FlexProject _FlexProject;
        private FlexBaseOrganizer _organizer;
        /// <summary>
        /// Public and assigned from outside. The Baselines - Functions button enumerates it with no
        /// null check.
        /// </summary>
        public IEnumerable<BaseLine> BaseLines;

        /// <summary>
        /// Builds the occurrence-to-renderable view. LoadX clears each tree before filling it, and
        /// the caches are taken only after both trees are built.
        /// </summary>
        public void LoadOccRend(FlexProject flexProject, FlexBaseOrganizer wsp)
        {
            _FlexProject = flexProject;
            _organizer = wsp;

            // Master map into the masters tree, slave map into the slaves tree. Each top-level
            // node is a key, and its children are the ids related to that key.
            LoadX(_organizer.GetOrganizerData().RelOcc_Rend.__masterRel, tvwMasters);
            LoadX(_organizer.GetOrganizerData().RelOcc_Rend.__slaveRel, tvwSlaves);

            CopyTreeViewNodes(tvwMasters, _tvwMastersNodes);
            CopyTreeViewNodes(tvwSlaves, _tvwSlavesNodes);
        }

        /// <summary>
        /// Builds the occurrence-to-occurrence view in the same way, leaving _FlexProject
        /// untouched.
        /// </summary>
        public void LoadOcc(FlexBaseOrganizer wsp)
        {
            _organizer = wsp;

            LoadX(_organizer.GetOrganizerData().RelOcc_Occ.__masterRel, tvwMasters);
            LoadX(_organizer.GetOrganizerData().RelOcc_Occ.__slaveRel, tvwSlaves);

            CopyTreeViewNodes(tvwMasters, _tvwMastersNodes);
            CopyTreeViewNodes(tvwSlaves, _tvwSlavesNodes);
        }

        /// <summary>
        /// Returns null until a loader has run.
        /// </summary>
        public FlexBaseOrganizer Organizer
        {
            get { return _organizer; }
        }

        /// <summary>
        /// Lists every occurrence from the global hash as flat "Name [ID]" nodes in the masters
        /// tree. The slaves tree is left empty, so its cache becomes empty too.
        /// </summary>
        private void btnOccHash_Click(object sender, EventArgs e)
        {
            tvwMasters.Nodes.Clear();
            tvwSlaves.Nodes.Clear();

            foreach (BaseOccurrence oc in BaseOccurrence.GetHashContent())
            {
                TreeNode newNode = new TreeNode(oc.Name + " [" + oc.ID + "]");
                newNode.Tag = oc;

                tvwMasters.Nodes.Add(newNode);
            }

            CopyTreeViewNodes(tvwMasters, _tvwMastersNodes);
            CopyTreeViewNodes(tvwSlaves, _tvwSlavesNodes);
        }

        /// <summary>
        /// LoadX clears the trees again, so clearing here only matters when the load throws.
        /// </summary>
        private void btnOccOcc_Click(object sender, EventArgs e)
        {
            tvwMasters.Nodes.Clear();
            tvwSlaves.Nodes.Clear();

            LoadOcc(_organizer);
        }

        /// <summary>
        /// The slaves tree gets each baseline's data object with its articles and child functions.
        /// The masters tree gets the baseline hierarchy.
        /// </summary>
        public void btnOccVsFunctions_Click(object sender, EventArgs e)
        {
            tvwMasters.Nodes.Clear();
            tvwSlaves.Nodes.Clear();

            // One set is shared across all baselines, so a function reached through two baselines
            // appears only under the first one.
            HashSet<string> alreadyShownItems = new HashSet<string>();

            foreach (BaseLine line in BaseLines)
            {
                P8ObjectBase funcObj = line.GetDataObject();

                AddFunctionToNodeCollection(funcObj, alreadyShownItems, tvwSlaves.Nodes);
            }

            HashSet<string> alreadyShownBaselines = new HashSet<string>();
            foreach (BaseLine line in BaseLines)
            {
                AddBaselineToNodeCollection(line, alreadyShownBaselines, tvwMasters.Nodes);
            }
        }

        /// <summary>
        /// Walks both trees depth-first. A TreeView holds one selection, so when several nodes
        /// match, the last match in walk order stays selected. Each assignment raises AfterSelect,
        /// which refreshes the grid and the organizer selection.
        /// </summary>
        public void SelectBaselinesAndFunctions(List<BaseLine> baselines)
        {
            void selectBaselines(TreeNodeCollection nodes)
            {
                foreach (TreeNode node in nodes)
                {
                    // Compares node tags with the list's Contains, which uses BaseLine equality.
                    // Nodes tagged with other types never match.
                    if (baselines.Contains(node.Tag))
                        tvwMasters.SelectedNode = node;

                    selectBaselines(node.Nodes);
                }
            }

            void selectFunctions(TreeNodeCollection nodes)
            {
                foreach (TreeNode node in nodes)
                {
                    // Tag is typed object here, so == compares references. The data objects are
                    // re-read from every baseline for each node visited.
                    if ( baselines.Select((BaseLine line) => line.GetDataObject()).Any((P8ObjectBase f) => f == node.Tag) )
                        tvwSlaves.SelectedNode = node;

                    selectFunctions(node.Nodes);
                }
            }

            tvwMasters.Focus();
            selectBaselines(tvwMasters.Nodes);
            selectFunctions(tvwSlaves.Nodes);
        }

        /// <summary>
        /// Skips null objects and any PersistentId already in the set. The object's node gets its
        /// articles as leaf children, then a subtree for each child Function. The node is attached
        /// to the target only after all its children are built. Example: F with articles A1 and A2
        /// and child function G gives F with children A1, A2 and G's own subtree.
        /// </summary>
        private void AddFunctionToNodeCollection(P8ObjectBase p8Object, HashSet<string> alreadyShownFunctions, TreeNodeCollection targetCollection)
        {
            if (p8Object == null)
                return;

            if (alreadyShownFunctions.Contains(p8Object.PersistentId))
                return;

            alreadyShownFunctions.Add(p8Object.PersistentId);

            TreeNode treeNode = new TreeNode(p8Object.DebuggerDisplay + " {" + p8Object.GetType().Name + "}") { Tag = p8Object };

            // Add Articles
            foreach (Article a in p8Object.Articles)
            {
                // Article ids go into the same set, so a later function with one of those ids is
                // skipped.
                alreadyShownFunctions.Add(a.PersistentId);

                TreeNode aNode = new TreeNode(a.DebuggerDisplay) { Tag = a };
                treeNode.Nodes.Add(aNode);
            }

            // Add Children Functions
            if (p8Object is Function)
            {
                foreach (Function f in (p8Object as Function).Children)
                {
                    AddFunctionToNodeCollection(f, alreadyShownFunctions, treeNode.Nodes);
                }
            }

            targetCollection.Add(treeNode);
        }

        /// <summary>
        /// Same recursion and de-duplication as for functions, but keyed on baseline PersistentId.
        /// Node text is the name plus the runtime type in braces.
        /// </summary>
        private void AddBaselineToNodeCollection(BaseLine baseline, HashSet<string> alreadyShownBaselines, TreeNodeCollection targetCollection)
        {
            if (baseline == null)
                return;

            if (alreadyShownBaselines.Contains(baseline.PersistentId))
                return;

            alreadyShownBaselines.Add(baseline.PersistentId);

            string s = baseline.GetName() + " {" + baseline.GetType().Name + "}";
            TreeNode treeNode = new TreeNode(s) { Tag = baseline };

            // Add Children BaseLines
            foreach (BaseLine f in baseline.GetChildrenLines())
            {
                AddBaselineToNodeCollection(f, alreadyShownBaselines, treeNode.Nodes);
            }

            targetCollection.Add(treeNode);
        }

        /// <summary>
        /// Reloads the occurrence-to-renderable view from the project and organizer saved by the
        /// last LoadOccRend call.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            tvwMasters.Nodes.Clear();
            tvwSlaves.Nodes.Clear();

            LoadOccRend(_FlexProject, _organizer);
        }

        /// <summary>
        /// A catch-all wraps the body, so an exception leaves the grid and action list as far as
        /// they got, with no message.
        /// </summary>
        private void tvwMasters_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                propertyGrid1.SelectedObject = e.Node.Tag;
                lbActions.Items.Clear();

                // Replaces the organizer's selection with this occurrence and redraws the current
                // view.
                if (e.Node.Tag is BaseOccurrence)
                {
                    _organizer.SelectSet.Clear();
                    _organizer.SelectSet.SelectedItem = e.Node.Tag as BaseOccurrence;
                    _organizer.CurrentView.Render();

                    // In the masters tree the parent is the master, so the relation is looked up
                    // as (parent, child). A null relation throws here and the catch-all absorbs
                    // it.
                    if (e.Node.Parent != null)
                    {
                        BaseOccurrence aParent = e.Node.Parent.Tag as BaseOccurrence;
                        if (aParent != null)
                        {
                            foreach (var a in _organizer.GetRelation(aParent, e.Node.Tag as BaseOccurrence).RelationSupportedActions)
                            {
                                lbActions.Items.Add(a);
                            }
                        }
                    }
                }

                // Checked independently of the occurrence case, so a tag that is both kinds
                // updates both select sets and renders twice.
                if (e.Node.Tag is IRenderable)
                {
                    _organizer.CurrentView.SelectSet.Clear();
                    _organizer.CurrentView.SelectSet.SelectedItem = e.Node.Tag as IRenderable;
                    _organizer.CurrentView.Render();
                }
            }
            catch (Exception exc)
            {
            }

        }

        /// <summary>
        /// Mirrors the masters handler with no try/catch, so exceptions reach the caller.
        /// </summary>
        private void tvwSlaves_AfterSelect(object sender, TreeViewEventArgs e)
        {
            propertyGrid1.SelectedObject = e.Node.Tag;
            lbActions.Items.Clear();

            if (e.Node.Tag is BaseOccurrence)
            {
                _organizer.SelectSet.Clear();
                _organizer.SelectSet.SelectedItem = e.Node.Tag as BaseOccurrence;
                _organizer.CurrentView.Render();

                if (e.Node.Parent != null)
                {
                    BaseOccurrence aParent = e.Node.Parent.Tag as BaseOccurrence;
                    if (aParent != null)
                    {
                        // In the slaves tree the parent is the slave, so the arguments are swapped
                        // to (child, parent). A null relation just leaves the action list empty.
                        var relation = _organizer.GetRelation(e.Node.Tag as BaseOccurrence, aParent);
                        if (relation != null)
                        {
                            foreach (var a in relation.RelationSupportedActions)
                            {
                                lbActions.Items.Add(a);
                            }
                        }
                    }
                }
            }

            if (e.Node.Tag is IRenderable)
            {
                _organizer.CurrentView.SelectSet.Clear();
                _organizer.CurrentView.SelectSet.SelectedItem = e.Node.Tag as IRenderable;
                _organizer.CurrentView.Render();
            }
        }

        /// <summary>
        /// Only repaints the form.
        /// </summary>
        private void cbxShowProps_CheckedChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Reapplies filter and sort with the newly chosen mode, but only while search text is
        /// present. An empty box leaves the trees as they are.
        /// </summary>
        private void rbgSearchParams_CheckedChanged(object sender, EventArgs e)
        {
            if (textBoxStd1.Text.IsNotNullOrEmpty())
            {
                FilterTreeView(tvwMasters, _tvwMastersNodes);
                FilterTreeView(tvwSlaves, _tvwSlavesNodes);
                SortTreeView(tvwMasters);
                SortTreeView(tvwSlaves);
            }
        }

        /// <summary>
        /// Wired to KeyPress. It acts only on Enter while the search box has focus, and marks the
        /// key handled so the box does not process the carriage return.
        /// </summary>
        private void searchBox_TextChanged(object sender, KeyPressEventArgs e)
        {
            if (textBoxStd1.Focused)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;

                    //Empty?!
                    if (textBoxStd1.Text.IsNullOrEmpty())
                    {
                        // Empty search: puts back every cached top-level node, undoing any earlier
                        // filter.
                        tvwMasters.Nodes.Clear();
                        tvwSlaves.Nodes.Clear();

                        // An empty search restores every cached top-level node of the last view
                        // loaded.
                        tvwMasters.Nodes.AddRange(_tvwMastersNodes.ToArray());
                        tvwSlaves.Nodes.AddRange(_tvwSlavesNodes.ToArray());
                    }
                    else
                    {
                        //Filter and add to trees
                        FilterTreeView(tvwMasters, _tvwMastersNodes);
                        FilterTreeView(tvwSlaves, _tvwSlavesNodes);
                    }

                    // Runs for both branches, so restored and filtered trees end up in the same
                    // order.
                    SortTreeView(tvwMasters);
                    SortTreeView(tvwSlaves);
                 
                }
            }
        }

        /// <summary>
        /// Keeps the cached top-level nodes whose text contains the search string, using
        /// case-sensitive Contains. Children are not searched, and a kept node keeps all its
        /// children. Everywhere (the default radio) compares the whole text. The other modes cut a
        /// part out. For "Pin1[42]{OccPin}": By name gives "Pin1", By ID gives "42]" and By Type
        /// gives "OccPin}", because the closing bracket falls inside the Substring length.
        /// </summary>
        private void FilterTreeView(TreeView tree, List<TreeNode> nodes)
        {
            string searchValue = textBoxStd1.Text;
            List<TreeNode> filteredNodes = new List<TreeNode>();

            foreach (TreeNode node in nodes)
            {
                string compareValue = node.Text;
                if (radioButtonStd2.Checked)
                {
                    int indexRemove = node.Text.IndexOf("[");
                    compareValue = node.Text.Substring(0, indexRemove);
                }
                else if (radioButtonStd3.Checked)
                {
                    int indexRemove = node.Text.IndexOf("[");
                    int indexRemove1 = node.Text.IndexOf("]");
                    compareValue = node.Text.Substring(indexRemove + 1, indexRemove1 - indexRemove);
                }
                else if (radioButtonStd4.Checked)
                {
                    int indexRemove = node.Text.IndexOf("{");
                    int indexRemove1 = node.Text.IndexOf("}");
                    compareValue = node.Text.Substring(indexRemove + 1, indexRemove1 - indexRemove);
                }

                if (compareValue.Contains(searchValue))
                    filteredNodes.Add(node);

            }

            // Only the tree is replaced. The cache keeps the full set, so the next search starts
            // from everything.
            tree.Nodes.Clear();
            tree.Nodes.AddRange(filteredNodes.ToArray());
        }

        /// <summary>
        /// Replaces the cache with the tree's current top-level nodes, so search and reset act over
        /// the last view loaded. The Capacity step only presizes the list.
        /// </summary>
        private void CopyTreeViewNodes(TreeView tree, List<TreeNode> collection)
        {
            collection.Clear();
            if (collection.Capacity < tree.Nodes.Count)
                collection.Capacity = tree.Nodes.Count;

            // Stores the node objects themselves, so a later restore reinserts the same nodes with
            // their child nodes intact.
            foreach (TreeNode node in tree.Nodes)
                collection.Add(node);
        }

        /// <summary>
        /// Replaces the masters tree with untagged count lines, one organizer query per occurrence
        /// type. Selecting one of these lines shows nothing in the grid.
        /// </summary>
        private void btnStats_Click(object sender, EventArgs e)
        {
            tvwMasters.Nodes.Clear();
            tvwSlaves.Nodes.Clear();

            tvwMasters.Nodes.Add("Connectors : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccConnector)).Count());
            tvwMasters.Nodes.Add("Pins : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccPin)).Count());
            tvwMasters.Nodes.Add("Superpins : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccSuperPin)).Count());
            tvwMasters.Nodes.Add("Wires : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccWire)).Count());
            tvwMasters.Nodes.Add("EndPoints : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccEndPoint)).Count());
            tvwMasters.Nodes.Add("Parts : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccPart)).Count());
            tvwMasters.Nodes.Add("SubParts : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccSubPart)).Count());
            tvwMasters.Nodes.Add("ControlPoints : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccControlPoint)).Count());
            tvwMasters.Nodes.Add("Cables : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccCable)).Count());
            tvwMasters.Nodes.Add("Bundles : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccBundle)).Count());
            tvwMasters.Nodes.Add("Splices : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccSplice)).Count());
            tvwMasters.Nodes.Add("Looms : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccLoom)).Count());
            tvwMasters.Nodes.Add("Ties : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccTie)).Count());
            tvwMasters.Nodes.Add("Wraps : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccWrapTape)).Count());
            tvwMasters.Nodes.Add("CavitySeals : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccCavitySeal)).Count());
            tvwMasters.Nodes.Add("CavityPlugs : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccCavityPlug)).Count());
            tvwMasters.Nodes.Add("WireTerminals : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccWireTerminal)).Count());
            tvwMasters.Nodes.Add("Custom Attached Parts : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccCustomAttachedPart)).Count());
            tvwMasters.Nodes.Add("SurfaceProtections : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccSurfaceProtectionBase)).Count());
            tvwMasters.Nodes.Add("Labels : " + _organizer.GetOrganizerOccurrences(_organizer.ID, typeof(OccLabel)).Count());
        }

        /// <summary>
        /// Flat list of the organizer's occurrences in "Name [ID]" form. The slaves tree is left
        /// unchanged.
        /// </summary>
        private void btnOrgOccs_Click(object sender, EventArgs e)
        {
            tvwMasters.Nodes.Clear();

            foreach (var oc in _organizer.GetOrganizerOccurrences())
            {
                TreeNode newNode = new TreeNode(oc.Name + " [" + oc.ID + "]");
                newNode.Tag = oc;

                tvwMasters.Nodes.Add(newNode);
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Resolves the action executor from the IoC container at click time and runs the
            // SearchInProcess action.
            SimpleIoCContainer.GetInstance<IMappableActionExecutor>().Execute(MappableAction.SearchInProcess);
        }

        /// <summary>
        /// Modal. The form is disposed after it closes, and neither tree is reloaded, so a new
        /// relation appears only after another load.
        /// </summary>
        private void btnAddRel_Click(object sender, EventArgs e)
        {
            AddRelationForm frm = new AddRelationForm();
            frm.Organizer = _organizer;
            frm.ShowDialog();
            frm.Dispose();            
        }

        /// <summary>
        /// The first pass makes one top-level node per key and indexes it by key. The second pass
        /// hangs one child per relation under its key's node, with the relation type as an extra
        /// bracket. Example: key "A" related to "B" as type X gives "nameA[A]{TypeA}" with child
        /// "nameB[B][X]{TypeB}". Dictionary.Add throws on a repeated key. Sorting covers the top
        /// level only.
        /// </summary>
        private void LoadX(IEnumerable<KeyValuePair<string, RelationList>> from, TreeView into)
        {
            Dictionary<string, TreeNode> oMasterFastLookupCollection = new Dictionary<string, TreeNode>();
            into.Nodes.Clear();
            foreach (var item in from)
            {
                // Node.Name is the raw key and Tag is the resolved object, which is null when the
                // id is not found.
                TreeNode newNode = new TreeNode(GetName(item.Key) + "[" + item.Key + "]{" + GetObjectTypeName(item.Key) + "}");

                newNode.Name = item.Key;
                newNode.Tag = FindObject(item.Key);
                oMasterFastLookupCollection.Add(item.Key, newNode);

                into.Nodes.Add(newNode);
            }

            foreach (var item in from)
            {
                foreach (IRelation rItem in item.Value)
                {
                    var rm = FindObject(rItem.ID);
                    TreeNode newNode = new TreeNode(GetName(rItem.ID) + "[" + rItem.ID + "][" + rItem.Type.ToString() + "]{" + GetObjectTypeName(rItem.ID) + "}");

                    newNode.Name = rItem.ID;
                    newNode.Tag = FindObject(rItem.ID);
                    oMasterFastLookupCollection[item.Key].Nodes.Add(newNode);
                }
            }

            SortTreeView(into);
        }

        /// <summary>
        /// Returns the runtime type name, or a marker text holding the id when no object resolves.
        /// Filtering by type then matches that marker text.
        /// </summary>
        private string GetObjectTypeName(string iD)
        {
            object f = FindObject(iD);
            if (f == null)
                return "Object not exist [" + iD + "]";
            else
                return f.GetType().Name;
        }

        /// <summary>
        /// Tries the occurrence registry first and the renderable config only when that fails, so
        /// an id known to both resolves to the occurrence.
        /// </summary>
        private object FindObject(string ID)
        {
            //This is MagicallyDesigned way of finding a Object based on any given ID
            object lastConnectedElement = null;

            lastConnectedElement = BaseOccurrence.FindInstance(ID);
            if (lastConnectedElement == null)
                lastConnectedElement = RenderableConfig.Find(ID);

            return lastConnectedElement;
        }

        /// <summary>
        /// Returns null for unresolved ids and other types. String concatenation turns that null
        /// into an empty name in the node text.
        /// </summary>
        private string GetName(string ID)
        {
            //This is MagicallyDesigned way of finding a Object based on any given ID
            object lastConnectedElement = null;

            lastConnectedElement = FindObject(ID);

            if (lastConnectedElement is BaseOccurrence)
                return (lastConnectedElement as BaseOccurrence).Name;
            else if (lastConnectedElement is IRenderable)
                return (lastConnectedElement as IRenderable).Name;

            return null;
        }

        private void SortTreeView(TreeView tw)
        {
            SortNodes(tw.Nodes);
        }

        /// <summary>
        /// Copies the collection, sorts the copy, then clears and refills, because a
        /// TreeNodeCollection cannot be sorted in place. Child collections are not touched.
        /// </summary>
        private void SortNodes(TreeNodeCollection c)
        {
            List<TreeNode> dummyView = new List<TreeNode>();
            foreach (TreeNode node in c)
            {
                dummyView.Add(node);
            }

            dummyView.Sort(CompareTreeNOdes);

            c.Clear();
            c.AddRange(dummyView.ToArray());
        }

        /// <summary>
        /// ImageIndex is compared first and the text breaks ties, using the culture-sensitive
        /// string CompareTo.
        /// </summary>
        private int CompareTreeNOdes(TreeNode t1, TreeNode t2)
        {
            int compres = t1.ImageIndex.CompareTo(t2.ImageIndex);
            if (compres != 0)
                return compres;

            return t1.Text.CompareTo(t2.Text);
        }

        private IContainer components;
        private SplitContainer splitContainer;
        private TreeView tvwMasters;
        private Button btnOccVsFunctions;
        private Button btnOccOcc;
        private TreeView tvwSlaves;
        private PropertyGrid propertyGrid1;
        private Button button1;
        private Button btnOccHash;
        private CheckBox cbxShowProps;
        private Button btnStats;
        private Button btnOrgOccs;
        private Button btnAddRel;
        private Button btnTest;
        private ListBox lbActions;
        private SplitContainer splitContainer1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private FlowLayoutPanel flowLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel2;
        private RadioButtonStd radioButtonStd1;
        private TextBoxStd textBoxStd1;
        private RadioButtonStd radioButtonStd2;
        private RadioButtonStd radioButtonStd3;
        private RadioButtonStd radioButtonStd4;

        /// <summary>
        /// Disposes the designer's component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events. The search box's KeyPress goes to
        /// searchBox_TextChanged, and all four search-mode radios share one CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer = new SplitContainer();
            splitContainer1 = new SplitContainer();
            groupBox2 = new GroupBox();
            tvwMasters = new TreeView();
            groupBox3 = new GroupBox();
            tvwSlaves = new TreeView();
            tableLayoutPanel1 = new TableLayoutPanel();
            propertyGrid1 = new PropertyGrid();
            groupBox1 = new GroupBox();
            lbActions = new ListBox();
            btnOccVsFunctions = new Button();
            btnOccOcc = new Button();
            button1 = new Button();
            btnOccHash = new Button();
            cbxShowProps = new CheckBox();
            btnStats = new Button();
            btnOrgOccs = new Button();
            btnAddRel = new Button();
            btnTest = new Button();
            flowLayoutPanel1 = new FlowLayoutPanel();
            flowLayoutPanel2 = new FlowLayoutPanel();
            textBoxStd1 = new TextBoxStd();
            radioButtonStd1 = new RadioButtonStd();
            radioButtonStd2 = new RadioButtonStd();
            radioButtonStd3 = new RadioButtonStd();
            radioButtonStd4 = new RadioButtonStd();
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBox1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer.ForeColor = SystemColors.Control;
            splitContainer.Location = new Point(12, 71);
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.BackColor = SystemColors.Control;
            splitContainer.Panel1.Controls.Add(splitContainer1);
            splitContainer.Panel1.RightToLeft = RightToLeft.Yes;
            splitContainer.Panel1MinSize = 100;
            splitContainer.Panel2.Controls.Add(tableLayoutPanel1);
            splitContainer.Panel2MinSize = 100;
            splitContainer.Size = new Size(1051, 682);
            splitContainer.SplitterDistance = 424;
            splitContainer.SplitterIncrement = 5;
            splitContainer.SplitterWidth = 6;
            splitContainer.TabIndex = 0;
            splitContainer.Text = "splitContainer1";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(groupBox2);
            splitContainer1.Panel1.RightToLeft = RightToLeft.Yes;
            splitContainer1.Panel2.Controls.Add(groupBox3);
            splitContainer1.Panel2.RightToLeft = RightToLeft.Yes;
            splitContainer1.Size = new Size(424, 682);
            splitContainer1.SplitterDistance = 369;
            splitContainer1.TabIndex = 4;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(tvwMasters);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Location = new Point(0, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(424, 369);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "Masters";
            // 
            // tvwMasters
            // 
            tvwMasters.Dock = DockStyle.Fill;
            tvwMasters.HideSelection = false;
            tvwMasters.Location = new Point(3, 16);
            tvwMasters.Name = "tvwMasters";
            tvwMasters.Size = new Size(418, 350);
            tvwMasters.TabIndex = 0;
            tvwMasters.AfterSelect += new TreeViewEventHandler(tvwMasters_AfterSelect);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(tvwSlaves);
            groupBox3.Dock = DockStyle.Fill;
            groupBox3.Location = new Point(0, 0);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(424, 309);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "Slaves";
            // 
            // tvwSlaves
            // 
            tvwSlaves.Dock = DockStyle.Fill;
            tvwSlaves.HideSelection = false;
            tvwSlaves.Location = new Point(3, 16);
            tvwSlaves.Name = "tvwSlaves";
            tvwSlaves.Size = new Size(418, 290);
            tvwSlaves.TabIndex = 3;
            tvwSlaves.AfterSelect += new TreeViewEventHandler(tvwSlaves_AfterSelect);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.Controls.Add(propertyGrid1, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 85.82888f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 14.17112f));
            tableLayoutPanel1.Size = new Size(621, 682);
            tableLayoutPanel1.TabIndex = 15;
            // 
            // propertyGrid1
            // 
            propertyGrid1.Dock = DockStyle.Fill;
            propertyGrid1.HelpVisible = false;
            propertyGrid1.Location = new Point(3, 3);
            propertyGrid1.Name = "propertyGrid1";
            propertyGrid1.Size = new Size(615, 579);
            propertyGrid1.TabIndex = 6;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lbActions);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(3, 588);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(615, 91);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Relation supported actions";
            // 
            // lbActions
            // 
            lbActions.Dock = DockStyle.Fill;
            lbActions.FormattingEnabled = true;
            lbActions.Location = new Point(3, 16);
            lbActions.Name = "lbActions";
            lbActions.Size = new Size(609, 72);
            lbActions.TabIndex = 14;
            // 
            // btnOccVsFunctions
            // 
            btnOccVsFunctions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOccVsFunctions.FlatStyle = FlatStyle.System;
            btnOccVsFunctions.Location = new Point(3, 3);
            btnOccVsFunctions.Name = "btnOccVsFunctions";
            btnOccVsFunctions.Size = new Size(125, 17);
            btnOccVsFunctions.TabIndex = 1;
            btnOccVsFunctions.Text = "Baselines - Functions";
            btnOccVsFunctions.UseVisualStyleBackColor = true;
            btnOccVsFunctions.Click += new EventHandler(btnOccVsFunctions_Click);
            // 
            // btnOccOcc
            // 
            btnOccOcc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOccOcc.FlatStyle = FlatStyle.System;
            btnOccOcc.Location = new Point(134, 3);
            btnOccOcc.Name = "btnOccOcc";
            btnOccOcc.Size = new Size(80, 17);
            btnOccOcc.TabIndex = 2;
            btnOccOcc.Text = "Occ - Occ";
            btnOccOcc.UseVisualStyleBackColor = true;
            btnOccOcc.Click += new EventHandler(btnOccOcc_Click);
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button1.FlatStyle = FlatStyle.System;
            button1.Location = new Point(220, 3);
            button1.Name = "button1";
            button1.Size = new Size(80, 17);
            button1.TabIndex = 7;
            button1.Text = "Occ - Rend";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // btnOccHash
            // 
            btnOccHash.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOccHash.FlatStyle = FlatStyle.System;
            btnOccHash.Location = new Point(306, 3);
            btnOccHash.Name = "btnOccHash";
            btnOccHash.Size = new Size(80, 17);
            btnOccHash.TabIndex = 8;
            btnOccHash.Text = "OccHash";
            btnOccHash.UseVisualStyleBackColor = true;
            btnOccHash.Click += new EventHandler(btnOccHash_Click);
            // 
            // cbxShowProps
            // 
            cbxShowProps.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbxShowProps.AutoSize = true;
            cbxShowProps.Checked = true;
            cbxShowProps.CheckState = CheckState.Checked;
            cbxShowProps.Location = new Point(736, 3);
            cbxShowProps.Name = "cbxShowProps";
            cbxShowProps.Size = new Size(103, 17);
            cbxShowProps.TabIndex = 9;
            cbxShowProps.Text = "Show Properties";
            cbxShowProps.UseVisualStyleBackColor = true;
            cbxShowProps.CheckedChanged += new EventHandler(cbxShowProps_CheckedChanged);
            // 
            // btnStats
            // 
            btnStats.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnStats.FlatStyle = FlatStyle.System;
            btnStats.Location = new Point(478, 3);
            btnStats.Name = "btnStats";
            btnStats.Size = new Size(80, 17);
            btnStats.TabIndex = 10;
            btnStats.Text = "Statistics";
            btnStats.UseVisualStyleBackColor = true;
            btnStats.Click += new EventHandler(btnStats_Click);
            // 
            // btnOrgOccs
            // 
            btnOrgOccs.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOrgOccs.FlatStyle = FlatStyle.System;
            btnOrgOccs.Location = new Point(392, 3);
            btnOrgOccs.Name = "btnOrgOccs";
            btnOrgOccs.Size = new Size(80, 17);
            btnOrgOccs.TabIndex = 11;
            btnOrgOccs.Text = "Organizer";
            btnOrgOccs.UseVisualStyleBackColor = true;
            btnOrgOccs.Click += new EventHandler(btnOrgOccs_Click);
            // 
            // btnAddRel
            // 
            btnAddRel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAddRel.FlatStyle = FlatStyle.System;
            btnAddRel.Location = new Point(564, 3);
            btnAddRel.Name = "btnAddRel";
            btnAddRel.Size = new Size(80, 17);
            btnAddRel.TabIndex = 12;
            btnAddRel.Text = "Add Rel";
            btnAddRel.UseVisualStyleBackColor = true;
            btnAddRel.Click += new EventHandler(btnAddRel_Click);
            // 
            // btnTest
            // 
            btnTest.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnTest.FlatStyle = FlatStyle.System;
            btnTest.Location = new Point(650, 3);
            btnTest.Name = "btnTest";
            btnTest.Size = new Size(80, 17);
            btnTest.TabIndex = 13;
            btnTest.Text = "Test";
            btnTest.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(btnOccVsFunctions);
            flowLayoutPanel1.Controls.Add(btnOccOcc);
            flowLayoutPanel1.Controls.Add(button1);
            flowLayoutPanel1.Controls.Add(btnOccHash);
            flowLayoutPanel1.Controls.Add(btnOrgOccs);
            flowLayoutPanel1.Controls.Add(btnStats);
            flowLayoutPanel1.Controls.Add(btnAddRel);
            flowLayoutPanel1.Controls.Add(btnTest);
            flowLayoutPanel1.Controls.Add(cbxShowProps);
            flowLayoutPanel1.Location = new Point(12, 12);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(1255, 22);
            flowLayoutPanel1.TabIndex = 16;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel2.Controls.Add(textBoxStd1);
            flowLayoutPanel2.Controls.Add(radioButtonStd1);
            flowLayoutPanel2.Controls.Add(radioButtonStd2);
            flowLayoutPanel2.Controls.Add(radioButtonStd3);
            flowLayoutPanel2.Controls.Add(radioButtonStd4);
            flowLayoutPanel2.Location = new Point(12, 43);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new Size(482, 25);
            flowLayoutPanel2.TabIndex = 17;
            // 
            // textBoxStd1
            // 
            textBoxStd1.Border.Class = "TextBoxBorder";
            textBoxStd1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textBoxStd1.IsControlInvalid = false;
            textBoxStd1.Location = new Point(3, 3);
            textBoxStd1.Name = "textBoxStd1";
            textBoxStd1.Size = new Size(200, 20);
            textBoxStd1.TabIndex = 0;
            textBoxStd1.WatermarkText = "Search...  hit 'Enter'";
            textBoxStd1.KeyPress += new KeyPressEventHandler(searchBox_TextChanged);
            // 
            // radioButtonStd1
            // 
            radioButtonStd1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            radioButtonStd1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            radioButtonStd1.Checked = true;
            radioButtonStd1.CheckState = CheckState.Checked;
            radioButtonStd1.CheckValue = "Y";
            radioButtonStd1.IsControlInvalid = false;
            radioButtonStd1.Location = new Point(209, 3);
            radioButtonStd1.Name = "radioButtonStd1";
            radioButtonStd1.Size = new Size(80, 20);
            radioButtonStd1.TabIndex = 1;
            radioButtonStd1.Text = "Everywhere";
            radioButtonStd1.CheckedChanged += new EventHandler(rbgSearchParams_CheckedChanged);
            // 
            // radioButtonStd2
            // 
            radioButtonStd2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            radioButtonStd2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            radioButtonStd2.IsControlInvalid = false;
            radioButtonStd2.Location = new Point(295, 3);
            radioButtonStd2.Name = "radioButtonStd2";
            radioButtonStd2.Size = new Size(65, 20);
            radioButtonStd2.TabIndex = 2;
            radioButtonStd2.Text = "By name";
            radioButtonStd2.CheckedChanged += new EventHandler(rbgSearchParams_CheckedChanged);
            // 
            // radioButtonStd3
            // 
            radioButtonStd3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            radioButtonStd3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            radioButtonStd3.IsControlInvalid = false;
            radioButtonStd3.Location = new Point(366, 3);
            radioButtonStd3.Name = "radioButtonStd3";
            radioButtonStd3.Size = new Size(46, 20);
            radioButtonStd3.TabIndex = 3;
            radioButtonStd3.Text = "By ID";
            radioButtonStd3.CheckedChanged += new EventHandler(rbgSearchParams_CheckedChanged);
            // 
            // radioButtonStd4
            // 
            radioButtonStd4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            radioButtonStd4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            radioButtonStd4.IsControlInvalid = false;
            radioButtonStd4.Location = new Point(418, 3);
            radioButtonStd4.Name = "radioButtonStd4";
            radioButtonStd4.Size = new Size(60, 20);
            radioButtonStd4.TabIndex = 4;
            radioButtonStd4.Text = "By Type";
            radioButtonStd4.CheckedChanged += new EventHandler(rbgSearchParams_CheckedChanged);
            // 
            // RelationViewer
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1075, 765);
            Controls.Add(flowLayoutPanel2);
            Controls.Add(flowLayoutPanel1);
            Controls.Add(splitContainer);
            Name = "RelationViewer";
            Text = "RelationViewer";
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
