/*
 * A WinForms control for choosing which occurrences go into a group occurrence, using a tree view,
 * with Apply and Cancel reported through a callback. LoadControl must run before Add or Apply make
 * sense. It takes the group occurrence and designer from the definition, installs the subclass's
 * selector and fills the tree. Add copies the designer's current selection into the tree's first
 * level, and Remove or the Delete key takes the selected nodes' occurrences back out. Every change
 * ends in UpdateUI, which refreshes the button states and the group label. Subclasses supply the
 * selector and the three images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers;


// ReSharper disable once CheckNamespace
namespace QUADATO.Harness.AppCore.ActuatorControls
{
	/// <summary>
	/// Control for selection of occurrences.
	/// </summary>
	public abstract class OccurrenceSelectorControl : UserControl, IOccurrenceSelector
	{
		#region Fields

		/// <summary>
		/// Set by LoadControl, and null when the organizer is not a FlexDesigner. Add reads its
		/// SelectSet.
		/// </summary>
		private FlexDesigner _designer;

		#endregion

		#region Data Members (protected)

		/// <summary>
		/// Group occurrence currently edited.
		/// </summary>
		protected BaseVirtualOccGroup _occ;

		#endregion

		protected OccurrenceSelectorControl()
		{
			// InitializeComponent calls the abstract image getters, so subclass overrides run
			// before the subclass constructor body and must not rely on its fields.
			InitializeComponent();
		}


		#region IOccurrenceSelector

		public void LoadControl(SelectionDefinition def)
		{
			_occ = def.VirtualGroupOccurrence;
			_designer = def.Organizer as FlexDesigner;
			// The selector is installed and old nodes are cleared before LoadOccs, so the tree is
			// filled with the new selector and keeps nothing from a previous load.
			tvOccs.Selector = CreateSelectorInstance();
			tvOccs.Nodes.Clear();
			tvOccs.LoadOccs(def);
			tvOccs.HighlightOccurrences = true;
			UpdateUI();
		}

		public IEnumerable<BaseOccurrence> GetSelectedOccs()
		{
			return tvOccs.GetSelectedOccs();
		}

		/// <summary>
		/// Interaction is needed when the tree asks for it, or when no group occurrence is loaded.
		/// </summary>
		public bool RequireInteraction => tvOccs.RequireInteraction || _occ == null;
		public Action<IOccurrenceSelector, DialogResult> OnConfirm { get; set; }

		#endregion

		public void SetupIcons(IconProvider prov)
		{
			// Wraps the given provider on the same image list, but picks each node's icon from its
			// linked object's Superior rather than from the object itself.
			tvOccs.SetIconProvider(new IconProvider(prov.ImageList,
				(n) => prov.GetImageIndex(((TreeNodeBase) n).LinkedObject.Superior)));
		}

		#region IInputActionControl implementation

		/// <inheritdoc />
		public object GetInputData()
		{
			// Returns an array snapshot rather than the lazy sequence.
			return GetSelectedOccs().ToArray();
		}

		#endregion

		#region Events

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Complex entities in the designer selection are dropped before they reach the tree.
			List<BaseOccurrence> selectSet = FilterSelectedOccs(_designer!.SelectSet).ToList();
			tvOccs.AddFirstLevelOccurrences(selectSet);
			UpdateUI();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			RemoveSelectedNodes();
		}

		private void btnCheckAll_Click(object sender, EventArgs e)
		{
			tvOccs.SelectAll();
			UpdateUI();
		}

		private void btnUncheckAll_Click(object sender, EventArgs e)
		{
			tvOccs.UnselectAll();
			UpdateUI();
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			RaiseSelectionConfirmed(DialogResult.OK);
			CheckButtonsEnabled();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			RaiseSelectionConfirmed(DialogResult.Cancel);
			CheckButtonsEnabled();
		}

		private void tvOccs_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
		{
			CheckButtonsEnabled();
		}

		private void tvOccs_NodeCheckedChanged(object sender,
			EventArgs<Pair<TreeNodeBase, bool>> e)
		{
			UpdateGroupOccLabel();
		}

		private void TvOccs_KeyDown(object sender, KeyEventArgs keyEventArgs)
		{
			if (keyEventArgs.KeyCode == Keys.Delete)
				RemoveSelectedNodes();
		}

		private void LblGroupOccName_Click(object sender, EventArgs e)
		{
			// The label click shows the mapper graph only while the hotkey is held.
			if (RedPillMod.HotkeyDown)
				tvOccs.Selector!.Mapper.DBG_DisplayGraph();
		}

		#endregion

		#region Methods (private)

		private IEnumerable<BaseOccurrence> FilterSelectedOccs(IEnumerable<BaseOccurrence> selectSet)
		{
			return selectSet.Where(bo => !bo.ObjectIs<OccComplexEntity>());
		}

		private void RaiseSelectionConfirmed(DialogResult dr)
		{
			if (OnConfirm != null)
				OnConfirm(this, dr);
		}

		private void UpdateUI()
		{
			CheckButtonsEnabled();
			UpdateGroupOccLabel();
		}

		/// <summary>
		/// Depending on the context, enable or disable buttons located on this control.
		/// </summary>
		private void CheckButtonsEnabled()
		{
			var selected = tvOccs.SelectedNodes.OfType<DatTreeNode<TreeNodeBase>>();
			// All() is true for an empty selection, so Remove stays enabled with nothing selected.
			// With one top node and one child selected, it is disabled.
			btnRemove.Enabled = selected.All(tvOccs.IsTopNode);
			btnApply.Enabled = _occ != null;
			// The label turns italic when no group occurrence is loaded.
			lblGroupOccName.Font = new Font(lblGroupOccName.Font,
				btnApply.Enabled ? FontStyle.Regular : FontStyle.Italic);
		}

		private void UpdateGroupOccLabel()
		{
			if (_occ != null)
			{
				string groupName = null;
				// A name is generated only for an empty group, from the checked optional
				// occurrences. If none comes back, groupName stays null and the group's own Name
				// is shown.
				if (_occ.IsEmpty)
					_occ.CouldGenerateName(tvOccs.SelectedOptionalOccs.ToList(), out groupName);

				lblGroupOccName.Text = groupName ?? _occ.Name;
			}
			else
				lblGroupOccName.Text = Singleton<LRS>.Instance["None", "None"];
		}

		private void RemoveSelectedNodes()
		{
			// Selected nodes without data are skipped, so only nodes with a linked object are
			// removed.
			var selection = tvOccs.SelectedNodes.OfType<DatTreeNode<TreeNodeBase>>()
				.Select(n => n.Data).WhereNotNull().Select(d => d.LinkedObject);
			tvOccs.RemoveFirstLevelOccurrences(selection);
			UpdateUI();
		}
		#endregion

		#region Components

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(OccurrenceSelectorControl));
			btnApply = new ButtonStd();
			btnCancel = new ButtonStd();
			btnCheckAll = new ButtonStd();
			btnUncheckAll = new ButtonStd();
			btnAdd = new ButtonStd();
			btnRemove = new ButtonStd();
			lblGroupOccName = new LabelStd();
			langRes1 = new LangRes(components);
			tvOccs = new OccurrenceSelectorTreeView();
			nodeConnector1 = new NodeConnector();
			elementStyle1 = new ElementStyle();
			((System.ComponentModel.ISupportInitialize) (langRes1)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (tvOccs)).BeginInit();
			SuspendLayout();
			//
			// btnApply
			//
			btnApply.AccessibleRole = AccessibleRole.PushButton;
			btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			btnApply.Image = ((System.Drawing.Image) (resources.GetObject("btnApply.Image")));
			btnApply.ImageFixedSize = new System.Drawing.Size(16, 16);
			btnApply.Location = new System.Drawing.Point(195, 474);
			langRes1.SetLRSable(btnApply, LRSOption.Translate);
			btnApply.Name = "btnApply";
			btnApply.Size = new System.Drawing.Size(23, 23);
			btnApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			btnApply.TabIndex = 1;
			btnApply.Visible = false;
			btnApply.Click += btnApply_Click;
			//
			// btnCancel
			//
			btnCancel.AccessibleRole = AccessibleRole.PushButton;
			btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			btnCancel.Image = ((System.Drawing.Image) (resources.GetObject("btnCancel.Image")));
			btnCancel.ImageFixedSize = new System.Drawing.Size(16, 16);
			btnCancel.Location = new System.Drawing.Point(224, 474);
			langRes1.SetLRSable(btnCancel, LRSOption.Translate);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(23, 23);
			btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			btnCancel.TabIndex = 1;
			btnCancel.Visible = false;
			btnCancel.Click += btnCancel_Click;
			//
			// btnCheckAll
			//
			btnCheckAll.AccessibleRole = AccessibleRole.PushButton;
			btnCheckAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			btnCheckAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			btnCheckAll.Image = Resources._16_CheckAll;
			btnCheckAll.Location = new System.Drawing.Point(3, 474);
			langRes1.SetLRSable(btnCheckAll, LRSOption.Translate);
			btnCheckAll.Name = "btnCheckAll";
			btnCheckAll.Size = new System.Drawing.Size(23, 23);
			btnCheckAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			btnCheckAll.TabIndex = 1;
			btnCheckAll.Click += btnCheckAll_Click;
			//
			// btnUncheckAll
			//
			btnUncheckAll.AccessibleRole = AccessibleRole.PushButton;
			btnUncheckAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			btnUncheckAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			btnUncheckAll.Image = Resources._16_UncheckAll;
			btnUncheckAll.Location = new System.Drawing.Point(32, 474);
			langRes1.SetLRSable(btnUncheckAll, LRSOption.Translate);
			btnUncheckAll.Name = "btnUncheckAll";
			btnUncheckAll.Size = new System.Drawing.Size(23, 23);
			btnUncheckAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			btnUncheckAll.TabIndex = 1;
			btnUncheckAll.Click += btnUncheckAll_Click;
			//
			// btnAdd
			//
			btnAdd.AccessibleRole = AccessibleRole.PushButton;
			btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			btnAdd.Image = GetBtnAddImage();
			btnAdd.ImageFixedSize = new System.Drawing.Size(16, 16);
			btnAdd.Location = new System.Drawing.Point(3, 33);
			langRes1.SetLRSable(btnAdd, LRSOption.Translate);
			btnAdd.Name = "btnAdd";
			btnAdd.AccessibleName = "btnAdd";
			btnAdd.Size = new System.Drawing.Size(23, 23);
			btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			btnAdd.TabIndex = 1;
			btnAdd.Click += btnAdd_Click;
			//
			// btnRemove
			//
			btnRemove.AccessibleRole = AccessibleRole.PushButton;
			btnRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			btnRemove.Image = GetBtnRemoveImage();
			btnRemove.ImageFixedSize = new System.Drawing.Size(16, 16);
			btnRemove.Location = new System.Drawing.Point(32, 33);
			langRes1.SetLRSable(btnRemove, LRSOption.Translate);
			btnRemove.Name = "btnRemove";
			btnRemove.AccessibleName = "btnRemove";
			btnRemove.Size = new System.Drawing.Size(23, 23);
			btnRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			btnRemove.TabIndex = 1;
			btnRemove.Click += btnRemove_Click;
			//
			// lblGroupOccName
			//
			lblGroupOccName.Anchor =
				System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			lblGroupOccName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblGroupOccName.ForeColor = SystemColors.InactiveCaptionText;
			lblGroupOccName.Image = GetOccLabelImage();
			lblGroupOccName.Location = new System.Drawing.Point(3, 4);
			langRes1.SetLRSable(lblGroupOccName, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			lblGroupOccName.Name = "lblGroupOccName";
			lblGroupOccName.Size = new System.Drawing.Size(244, 23);
			lblGroupOccName.TabIndex = 2;
			lblGroupOccName.Text = "## None";
			lblGroupOccName.Click += LblGroupOccName_Click;
			//
			// langRes1
			//
			langRes1.ControlClass = "OccurrenceSelector";
			langRes1.Namespace = "Controls";
			langRes1.Parent = this;
			//
			// tvOccs
			//
			tvOccs.AccessibleRole = AccessibleRole.Outline;
			tvOccs.AllowDrop = true;
			tvOccs.AllowSort = true;
			tvOccs.Anchor =
				System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			tvOccs.BackColor = SystemColors.Window;
			tvOccs.BackgroundStyle.Class = "TreeBorderKey";
			tvOccs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tvOccs.DragDropEnabled = false;
			tvOccs.DragDropNodeCopyEnabled = false;
			tvOccs.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
			tvOccs.HighlightedNode = null;
			tvOccs.HighlightOccurrences = false;
			tvOccs.HotTracking = true;
			tvOccs.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			tvOccs.Location = new System.Drawing.Point(3, 62);
			langRes1.SetLRSable(tvOccs, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate | LRSOption.Translate | LRSOption.Translate);
			tvOccs.MultiSelect = true;
			tvOccs.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
			tvOccs.Name = "tvOccs";
			tvOccs.NodesConnector = nodeConnector1;
			tvOccs.NodeSpacing = 1;
			tvOccs.NodeStyle = elementStyle1;
			tvOccs.SelectionFocusAware = false;
			tvOccs.Size = new System.Drawing.Size(244, 406);
			tvOccs.Styles.Add(elementStyle1);
			tvOccs.TabIndex = 0;
			tvOccs.Text = "complexEntitySelectorTreeView1";
			tvOccs.TreeviewExpansionDictionary = ((System.Collections.Generic.Dictionary<string, int>) (resources.GetObject("tvOccs.TreeviewExpansionDict")));
			tvOccs.AfterNodeSelect += tvOccs_AfterNodeSelect;
			tvOccs.NodeCheckedChanged += tvOccs_NodeCheckedChanged;
			tvOccs.KeyDown += TvOccs_KeyDown;
			//
			// nodeConnector1
			//
			nodeConnector1.LineColor = SystemColors.ControlText;
			langRes1.SetLRSable(nodeConnector1, LRSOption.Translate);
			//
			// elementStyle1
			//
			elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			langRes1.SetLRSable(elementStyle1, LRSOption.Translate);
			elementStyle1.Name = "elementStyle1";
			elementStyle1.TextColor = SystemColors.ControlText;
			//
			// OccurrenceSelectorControl
			//
			AutoScaleDimensions = new System.Drawing.SizeF((float) (6), (float) 13);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(lblGroupOccName);
			Controls.Add(btnCancel);
			Controls.Add(btnUncheckAll);
			Controls.Add(btnRemove);
			Controls.Add(btnAdd);
			Controls.Add(btnCheckAll);
			Controls.Add(btnApply);
			Controls.Add(tvOccs);
			langRes1.SetLRSable(this, LRSOption.Translate);
			Name = "OccurrenceSelectorControl";
			Size = new System.Drawing.Size(250, 500);
			((System.ComponentModel.ISupportInitialize) (langRes1)).EndInit();
			((System.ComponentModel.ISupportInitialize) (tvOccs)).EndInit();
			ResumeLayout(false);

		}

		/// <summary>
		/// Protected so that subclasses can reach the tree.
		/// </summary>
		protected OccurrenceSelectorTreeView tvOccs;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private ButtonStd btnApply;
		private ButtonStd btnCancel;
		private ButtonStd btnCheckAll;
		private ButtonStd btnUncheckAll;
		private ButtonStd btnAdd;
		private ButtonStd btnRemove;
		private LabelStd lblGroupOccName;
		private LangRes langRes1;
		private System.ComponentModel.IContainer components;

        #endregion
		/// <summary>
		/// Called in LoadControl on each load. The three image getters are called once, during
		/// InitializeComponent.
		/// </summary>
		protected abstract OccSelector CreateSelectorInstance();
		protected abstract Image GetOccLabelImage();
		protected abstract Image GetBtnAddImage();
		protected abstract Image GetBtnRemoveImage();
    }
}
