#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

#endregion

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	/// <summary>
	/// Represents a control that allows connecting and disconnecting a wire with a connector
	/// </summary>
	public partial class ShieldConnectorControl : UserControl, IPropertyBarControlCMD
	{
		/// <summary>
		/// This flag is used to wait until all restore methods are finished (SetValue is called
		/// multiple times)
		/// </summary>
		bool _init;

		FlexBaseOrganizer _org;

		int _initialHeight;

		/// <summary>
		/// Possible actions on clicking buttons.
		/// </summary>
		enum Actions { Connect, Disconnect, Disable }

		Actions _wireAction;

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ShieldConnectorControl() { InitializeComponent(); InitMe(); }

		/// <summary>
		/// Initializes the control.
		/// </summary>
		public void InitMe()
		{
			LRS l = LRS.Instance;
			
			btnDisconnectShield.Tooltip = l["Studio", "ShiedlWireDisconnectTooltip",
				"ShiedlWireDisconnectTooltip"];

			btnConnectShield.Tooltip = l["Studio", "ShieldWireConnectTooltip",
				"ShieldWireConnectTooltip"];

			// Captured after InitializeComponent so SetValue can restore the designed height after
			// collapsing the control to zero.
			this._initialHeight = this.Height;
		}

		#endregion Constructor


		#region CMD Experiment

		/// <summary>
		/// Creates an IUndoable that will be used to change an item's values. There can be
		/// multiple changed objects including different types of objects.
		/// </summary>
		/// <param name="changedObjects"> Changed objects. </param>
		/// <param name="ctrl"> Control. </param>
		/// <returns> IUndoable </returns>
		public IUndoable PrepareCommand(IEnumerable<object> changedObjects, IGraphicsControl ctrl)
		{
			// Only the first changed object is used. Anything that is not an OccNode yields no
			// command.
			if (!(changedObjects.FirstOrDefault() is OccNode node)) return null;

			// The command builders read _org, so it must be set before ConnectCommand or
			// DisconnectCommand runs.
			_org = node.ParentOrganizer;

			// _wireAction holds the last button clicked. Until a button is clicked it holds
			// Connect, the enum's first value.
			if (_wireAction == Actions.Connect) return ConnectCommand(node);
			else if (_wireAction == Actions.Disconnect) return DisconnectCommand(node);
			else return null;
		}

		#endregion CMD Experiment


		#region IPropertyBarControl

		/// <summary>
		/// This UserControl's value changed event.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// Sets the control's valus.
		/// </summary>
		/// <param name="vals"> Item to be set valus for. </param>
		/// <param name="senders"> IPGitemsModel objects that are working as senders of the set value call. </param>
		public void SetValue(object[] vals, object[] senders)
		{
			// With no sender or with several senders the control collapses to zero height. A
			// single sender restores the captured height.
			if (senders == null || senders.Length > 1)
			{
				this.Height = 0;
				return;
			}
			else this.Height = this._initialHeight;

			if (senders.FirstOrDefault() is OccNode node)
			{
				// Suppresses button clicks while the state below is being restored.
				_init = true;

				OccNode connNode = null;

				// For a shield subpart, the matching end of the shield wire is used: the start
				// node for an OccNodeStart, otherwise the end node.
				if (node.GetCableSubpart() is OccCablesShieldGraphCond condShield)
					if (condShield.ShieldWire is OccShieldWire shieldWire)
						connNode = node is OccNodeStart?
							shieldWire.GetStartNode() :
							shieldWire.GetEndNode();
				
				// The node's own pin wins, and the shield end's pin is the fallback.
				lblConnectedPin.Text = StringExtension.FirstNonEmptyString(node.ConnectedPin, connNode?.ConnectedPin);


				// If the node itself is connected, both buttons are off. If only the shield end is
				// connected, only disconnect is offered. Otherwise only connect is offered.
				if (node.IsConnected) ChangeButtons(Actions.Disable);
				else if (connNode != null && connNode.IsConnected) ChangeButtons(Actions.Disconnect);
				else ChangeButtons(Actions.Connect);

				_init = false;
			}
		}

		/// <summary>
		/// Readonly property for the item.
		/// </summary>
		public bool ReadOnly { get { return !this.Enabled; } set { this.Enabled = !value; } }

		#endregion IPropertyBarControl


		#region Destruction

		#region Command preparation

		IUndoable DisconnectCommand(OccNode node)
		{
			return new CmdD3DDisconnectShieldWire(_org, node);
		}

		IUndoable ConnectCommand(OccNode node)
		{
			// Requires _org to be a FlexDesigner; any other organizer type throws
			// InvalidCastException here.
			return new CmdD3DConnectShieldWire((FlexDesigner)_org, node, null, null);
		}

		#endregion Command preparation

		void ChangeButtons(Actions action)
		{
			switch (action)
			{
				case Actions.Connect:
					btnDisconnectShield.Enabled = false;
					btnConnectShield.Enabled = true;
					break;
				case Actions.Disconnect:
					btnDisconnectShield.Enabled = true;
					btnConnectShield.Enabled = false;
					break;
				case Actions.Disable:
					btnDisconnectShield.Enabled = false;
					btnConnectShield.Enabled = false;
					break;
			}
		}

		#region Click callbacks

		void btnConnectShield_Click(object sender, EventArgs e)
		{
			// Ignores clicks raised while SetValue is restoring state.
			if (_init) return;

			// The action is stored before ValueChanged is raised, so the host's PrepareCommand
			// call sees it.
			this._wireAction = Actions.Connect;

			this.OnValueChanged();
		}

		void btnDisconnectShield_Click(object sender, EventArgs e)
		{
			if (_init) return;

			this._wireAction = Actions.Disconnect;

			this.OnValueChanged();
		}

		#endregion Click callbacks

		void OnValueChanged()
		{
			ValueChanged?.Invoke(this, new EventArgs());
		}

		#endregion Destruction
	}
}
