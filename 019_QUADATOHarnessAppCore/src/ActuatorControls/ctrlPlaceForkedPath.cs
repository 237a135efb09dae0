/*
 * Lets the user pick a side with two toggle buttons and a forked-cable subpart from a tree,
 * exposed as Side and ActiveEntity. The caller fills the tree through FillData from a
 * parent-to-children map, then may enable nodes and sides and swap the button icons to match what
 * each side ends on. Clicking a button raises SideChanged; setting Side in code changes the
 * buttons without raising it.
 */
using static QUADATO.Harness.Actuator.Commands.Designer.CmdD3DPlaceCableForked;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using static QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCablesSubpartGraph;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
public class ctrlPlaceForkedPath : UserControl, IForkedCableControl, IFlexDynamicControl
	{
	public ctrlPlaceForkedPath()
		{
		InitializeComponent();
		_ignoreInput = false;
		}
	/// <summary>
	/// Only this constructor wires ImageRequest; CreateNew reuses it, so new instances share the
	/// image list and image-index callback.
	/// </summary>
	public ctrlPlaceForkedPath(SIDE side, ImageList imlist, Func<BaseOccurrence, int> getImageIndex) : this()
		{
		Side = side;
		_getImageIndex = getImageIndex;
		tvCableParts.ImageList = imlist;
		tvCableParts.ImageRequest += tvCableParts_ImageRequest;
		}
	public SubpartTreeView TreeView { get { return tvCableParts; } } 
	public IForkedCableControl CreateNew()
	{
		return new ctrlPlaceForkedPath(SIDE.Left, tvCableParts.ImageList, _getImageIndex);
	}
	/// <summary>
	/// The getter prefers Left if both buttons are checked. The setter keeps the buttons exclusive,
	/// does nothing while _ignoreInput is set, and raises no event.
	/// </summary>
	public SIDE Side
		{
		get
			{
			if (btnLeft.Checked)
				return SIDE.Left;
			if (btnRight.Checked)
				return SIDE.Right;
			return OccCablesSubpartGraph.SIDE.NotSpecified;
			}
		set
			{
			if (_ignoreInput)
				return;
			_ignoreInput = true;
			btnLeft.Checked = (value ==SIDE.Left);
			btnRight.Checked = (value ==SIDE.Right);
			_ignoreInput = false;
			}
		}
	/// <summary>
	/// The getter returns null when nothing is selected or the selected node holds no subpart. The
	/// setter selects the first node holding the entity and keeps the current selection when no
	/// node does.
	/// </summary>
	public IOccCablesSubpart ActiveEntity
		{
		get
			{
			var item = tvCableParts.SelectedNode as DatTreeNode<BaseOccurrence>;
			return item != null ? item.Data as IOccCablesSubpart: null;
			}
		set
			{
			foreach (var node in tvCableParts.GetNodeByEntity(value as BaseOccurrence))
				{
				tvCableParts.SelectedNode = node;
				break;
				}
			}
		}
	/// <summary>
	/// Blocks re-entry into the Side setter while it updates the buttons.
	/// </summary>
	private bool _ignoreInput;
	public event EntityChanged ActiveEntityChanged;
	private void RaiseEntityChanged(IOccCablesSubpart entity)
		{
		ActiveEntityChanged?.Invoke(this, entity);			
		}
	public event EventHandler SideChanged;
	private void RaiseSideChanged()
		{
		if (SideChanged != null)
			SideChanged(this, new EventArgs());
		}

	/// <summary>
	/// Keys are cast with as, so each key must be a BaseOccurrence; otherwise the null key makes
	/// Add throw. Only shield wires or occurrences with TreeNodeVisible set get visible nodes.
	/// </summary>
	public void FillData(Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> data, IOccCablesSubpart root)
		{
		var converted = new Dictionary<BaseOccurrence,List<BaseOccurrence>>();
		foreach (var pair in data)
			converted.Add(pair.Key as BaseOccurrence, data[pair.Key].ConvertAll(Utils.ConvertAs<BaseOccurrence>));
		tvCableParts.FillData(converted, root as BaseOccurrence, 
				(occurrence) => (occurrence is OccShieldWire || occurrence.TreeNodeVisible));
		}
	public void ClearTree()
		{
		tvCableParts.ClearNodes();
		}
	/// <summary>
	/// Each node in the tree's Nodes collection must be a DatTreeNode whose occurrence is a key of
	/// enabled, or the cast or the lookup throws.
	/// </summary>
	public void EnableNodes(Dictionary<IOccCablesSubpart, bool> enabled)
		{
		foreach (TreeNodeAdv node in tvCableParts.Nodes)
			{
			var occ = ((DatTreeNode<BaseOccurrence>)node).Data;
			tvCableParts.EnableNodeByData(occ, enabled[occ as IOccCablesSubpart]);
			}
		}
	public SIDE EnabledSides
		{
		get
			{
			// Sides combine as flags, so with both buttons enabled the result holds both Left and Right.
			return (SIDE)(((int)SIDE.NotSpecified) |
						 (btnRight.Enabled ? (int)SIDE.Right : (int)SIDE.NotSpecified) |
						 (btnLeft.Enabled ? (int)SIDE.Left : (int)SIDE.NotSpecified));
			}
		// Each button's Enabled follows its own flag, so both can be enabled together.
		set
			{
			btnLeft.Enabled = Utils.TestFlag((int)value, (int)SIDE.Left);
			btnRight.Enabled = Utils.TestFlag((int)value, (int)SIDE.Right);
			}
		}
	/// <summary>
	/// side may hold both flags to update both buttons. Node shows insulation start on Left and
	/// insulation end on Right. Connector and DummyPin put their icon on each flagged side, and any
	/// other icon type clears the image.
	/// </summary>
	public void ChangeIcons(SIDE side, IconType icon)
		{
		switch (icon)
			{
			case IconType.Node: // a side routed to a node, not a connector: the insulation starts or ends there
				{
				if (Utils.TestFlag((int)side, (int)SIDE.Left))
					btnLeft.Image = Resources._16_InsulationStart;
				if (Utils.TestFlag((int)side, (int)SIDE.Right))
					btnRight.Image = Resources._16_InsulationEnd;
				break;
				}
			default:
				{
				Bitmap img = null;
				if (icon == IconType.Connector)
					img = Resources._16_Connector;
				else if (icon == IconType.DummyPin)
					img = Resources._16_DummyPin;
				if (Utils.TestFlag((int)side, (int)SIDE.Left))
					btnLeft.Image = img;
				if (Utils.TestFlag((int)side, (int)SIDE.Right))
					btnRight.Image = img;
				break;
				}
			}
		}
	private Func<BaseOccurrence, int> _getImageIndex;
	/// <summary>
	/// Clicking the active side does nothing. Otherwise Side is set before the event fires, so
	/// handlers read the new side.
	/// </summary>
	private void btnLeft_Click(object sender, EventArgs e)
		{
		if (Side == SIDE.Left)
			return;
		Side = SIDE.Left;
		RaiseSideChanged();
		}
	private void btnRight_Click(object sender, EventArgs e)
		{
		if (Side == SIDE.Right)
			return;
		Side = SIDE.Right;
		RaiseSideChanged();
		}
		
	private void tvCableParts_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
		{
		// Only mouse clicks or code may change the tree selection; keyboard selection is
		// cancelled.
		e.Cancel = !(e.Action == eTreeAction.Mouse || e.Action == eTreeAction.Code);
		}
	/// <summary>
	/// Falls back to 32767 when the sender is not a DatTreeNodeEx or no image-index callback was
	/// given.
	/// </summary>
	private void tvCableParts_ImageRequest(object sender, EventArgs<int> e)
		{
		var node = sender as DatTreeNodeEx<BaseOccurrence>;
		e.Object = (node != null && _getImageIndex != null) ? _getImageIndex(node.Data) : 32767;
		}
	#region Component Designer generated code
	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
		{
		if (disposing && (components != null))
			{
			components.Dispose();
			}
		base.Dispose(disposing);
		}
	
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
		this.components = new System.ComponentModel.Container();
		this.btnRight = new DevComponents.DotNetBar.ButtonX();
		this.btnLeft = new DevComponents.DotNetBar.ButtonX();
		this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
		this.tvCableParts = new SubpartTreeView();
		this.nConn = new DevComponents.AdvTree.NodeConnector();
		this.esMystyle = new DevComponents.DotNetBar.ElementStyle();
		((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tvCableParts)).BeginInit();
		this.SuspendLayout();
		// btnRight
		this.btnRight.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
		this.btnRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.btnRight.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_InsulationEnd;
		this.btnRight.Location = new System.Drawing.Point(47, 5);
		this.langRes1.SetLRSable(this.btnRight, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfOnly);
		this.btnRight.Margin = new System.Windows.Forms.Padding(5);
		this.btnRight.Name = "btnRight";
		this.btnRight.Size = new System.Drawing.Size(28, 28);
		this.btnRight.TabIndex = 0;
		this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
		// btnLeft
		this.btnLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
		this.btnLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.btnLeft.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_InsulationStart;
		this.btnLeft.Location = new System.Drawing.Point(9, 5);
		this.langRes1.SetLRSable(this.btnLeft, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfOnly);
		this.btnLeft.Margin = new System.Windows.Forms.Padding(5);
		this.btnLeft.Name = "btnLeft";
		this.btnLeft.Size = new System.Drawing.Size(28, 28);
		this.btnLeft.TabIndex = 0;
		this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
		// langRes1
		this.langRes1.ControlClass = "ctrlPlaceForkedPath";
		this.langRes1.Namespace = "Controls";
		this.langRes1.Parent = this;
		// tvCableParts
		this.tvCableParts.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
		this.tvCableParts.AllowDrop = true;
		this.tvCableParts.AllowSortingGlobal = true;
		this.tvCableParts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.tvCableParts.BackColor = System.Drawing.SystemColors.Window;
		this.tvCableParts.BackgroundStyle.Class = "TreeBorderKey";
		this.tvCableParts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.tvCableParts.DragDropEnabled = false;
		this.tvCableParts.DragDropNodeCopyEnabled = false;
		this.tvCableParts.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
		this.tvCableParts.FullRowSelect = false;
		this.tvCableParts.HighlightedNode = null;
		this.tvCableParts.HotTracking = true;
		this.tvCableParts.KeyboardSearchEnabled = false;
		this.tvCableParts.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
		this.tvCableParts.Location = new System.Drawing.Point(3, 41);
		this.langRes1.SetLRSable(this.tvCableParts, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
		this.tvCableParts.MultiNodeDragDropAllowed = false;
		this.tvCableParts.MultiSelect = true;
		this.tvCableParts.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
		this.tvCableParts.Name = "tvCableParts";
		this.tvCableParts.NodesConnector = this.nConn;
		this.tvCableParts.NodeSpacing = 1;
		this.tvCableParts.NodeStyle = this.esMystyle;
		this.tvCableParts.NodeStyleSelected = this.esMystyle;
		this.tvCableParts.SelectionFocusAware = false;
		this.tvCableParts.Size = new System.Drawing.Size(201, 209);
		this.tvCableParts.Styles.Add(this.esMystyle);
		this.tvCableParts.TabIndex = 2;
		this.tvCableParts.Text = "treeViewNonFlicker1";
		this.tvCableParts.BeforeNodeSelect += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.tvCableParts_BeforeNodeSelect);
		// nConn
		this.nConn.LineColor = System.Drawing.SystemColors.ControlText;
		this.langRes1.SetLRSable(this.nConn, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfOnly);
		// esMystyle
		this.esMystyle.Class = "";
		this.esMystyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.langRes1.SetLRSable(this.esMystyle, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfOnly);
		this.esMystyle.Name = "esMystyle";
		this.esMystyle.TextColor = System.Drawing.SystemColors.ControlText;
		// ctrlPlaceForkedPath
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.Controls.Add(this.btnLeft);
		this.Controls.Add(this.btnRight);
		this.Controls.Add(this.tvCableParts);
		this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfOnly);
		this.Name = "ctrlPlaceForkedPath";
		this.Size = new System.Drawing.Size(207, 253);
		((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tvCableParts)).EndInit();
		this.ResumeLayout(false);

		}
	#endregion
	
	private System.ComponentModel.IContainer components;
	private SubpartTreeView tvCableParts;
	private NodeConnector nConn;
	private DevComponents.DotNetBar.ElementStyle esMystyle;
	private DevComponents.DotNetBar.ButtonX btnLeft;
	private DevComponents.DotNetBar.ButtonX btnRight;
	private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
	}
}
