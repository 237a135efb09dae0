/*
 * A check-box property editor that turns custom strip length on or off for the selected nodes.
 * SetValue keeps the IDs of the OccNode values and shows Checked or Unchecked when all nodes
 * agree, or Indeterminate when they differ. PrepareCommand bundles one CmdD3DCustomizeStripLength
 * per node, each given the current Checked value, into a CmdMultiCmdHandler. The invokeChange flag
 * blocks the base change handling while SetValue sets the state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Commands.Interfaces;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlCustomizeStripLength : PICheckBox, IPropertyBarControlCMD
    {
        /// <summary>
        /// False only while SetValue writes CheckState, so that write is not passed on as a user
        /// edit.
        /// </summary>
        private bool invokeChange = true;

        private List<string> _nodesID;

        /// <summary>
        /// Passes the event to the base class only for changes not made by SetValue.
        /// </summary>
        protected override void PICheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (invokeChange)
                base.PICheckBox_CheckedChanged(sender, e);
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            CmdMultiCmdHandler cmdMultiCmdHandler = new CmdMultiCmdHandler(null);
            foreach (string nodeID in _nodesID)
            {
                OccNode n = SelfControler<BaseOccurrence>.FindInstance(nodeID) as OccNode;
                
                // Every node receives the same Checked value, so a mixed selection ends up with
                // one shared setting.
                cmdMultiCmdHandler.AddCommand(new CmdD3DCustomizeStripLength(n, Checked));
            }

            return cmdMultiCmdHandler;
        }

        public override void SetValue(object[] vals, object[] senders)
        {
            if (vals.Length == 0)
            {
                Enabled = false;
                return;
            }
            _nodesID = new List<string>();
            foreach (object obj in vals)
            {
                // Values that are not OccNode are skipped, so _nodesID can be shorter than vals.
                if (obj is OccNode)
                  _nodesID.Add((obj as OccNode).ID);
            }
            CheckState CurrentState;
            // The starting state comes from the first node. Example: flags [true, false] start as
            // Checked; the second node is false while the state is not Unchecked, so the state
            // becomes Indeterminate.
            if ((SelfControler<BaseOccurrence>.FindInstance(_nodesID[0]) as OccNode)?.CustomizeStripLength ?? false)
            {
                CurrentState = CheckState.Checked;
            }
            else
            {
                CurrentState = CheckState.Unchecked;
            }
            foreach (string nodeID in _nodesID)
            {
                var cust = SelfControler<BaseOccurrence>.FindInstance(nodeID) as OccNode;
                if (cust.CustomizeStripLength && CurrentState != CheckState.Checked)
                {
                    CurrentState = CheckState.Indeterminate;
                    break;
                }
                if (!cust.CustomizeStripLength && CurrentState != CheckState.Unchecked)
                {
                    CurrentState = CheckState.Indeterminate;
                    break;
                }
            }
            // Setting CheckState raises the change event, which is ignored while invokeChange is
            // false.
            invokeChange = false;
            this.CheckState = CurrentState;
            invokeChange = true;
        }

        public override bool ReadOnly
        {
            get
            {
                return false;
            }
            set
            {
                Enabled = !value;
            }
        }
    }
}
